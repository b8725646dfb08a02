/*
 * The main launcher window's code-behind: the constructor fills the UI from LauncherSettings2 and
 * AppState, then shows either a news list (manual entries or a fetched feed) or a rotating image
 * banner advanced by a DispatcherTimer. Window-mode and music options are read at startup and
 * written back on toggle; AppState.MuVersion picks whether window mode lives in the registry or in
 * a line of the launcher option file. A TCP probe with a 2-second cutoff sets the server status.
 * _conectServ keeps that result so RefreshLocalizedText can redraw it in another language. The
 * play button only works once loadProgress reaches its maximum. Quitting plays an exit storyboard,
 * deletes the banner download folder under the temp path, and shuts the application down.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using App.Licensing;
using Microsoft.Win32;
using Resources;
using WpfAnimatedGif;
using Button = System.Windows.Controls.Button;
using Cursors = System.Windows.Input.Cursors;

namespace LauncherPro.Views
{
    public partial class MainWindow
    {
        /// <summary>
        /// Folder under the user's temp path that holds downloaded GIF banners;
        /// GetExistingFileDownload creates and fills it, and ClearSlideCache deletes it on quit.
        /// </summary>
        private static readonly string CacheFolder =
            Path.Combine(Path.GetTempPath(), ResourceStrings.GetString064());

        /// <summary>
        /// Position in urlsBanner of the slide being shown. timer_Tick advances it and
        /// Img_slid_MouseLeftButtonDown uses it to choose the matching link, so both five-entry
        /// arrays must keep the same slot order.
        /// </summary>
        private int _bannerIndex;
        /// <summary>
        /// Last probe result, 1 for connected and 0 otherwise. It starts at 0, so the state label
        /// shows the offline text until TryConnectAsync reports.
        /// </summary>
        private int _conectServ;
        private DispatcherTimer _timer;
        /// <summary>
        /// Starts as five nulls and is replaced by LoadSlideUrls only in banner mode. In news mode
        /// it stays all null, so the timer still ticks but PlayImageBanner returns at its blank
        /// check.
        /// </summary>
        private string[] urlsBanner = new string[5];
        /// <summary>
        /// Holds the music value last read from or written to the settings INI file.
        /// </summary>
        private string _musicValue = string.Empty;

        private readonly Dictionary<string, string> _bannerLinks =
            new Dictionary<string, string>();

        /// <summary>
        /// Builds the window in a fixed order: settings-driven text and images, the stored options,
        /// social buttons, the server probe, news or banner content, and last the slide timer. The
        /// timer is started even when news mode hides the banner.
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();

            AppState.MainWindow = this;
            AppState.CultureInfoLang = LauncherSettings2.GetCultureLanguage();

            Title = LauncherSettings2.Titulo;

            SettingsStore.EnsureRegistryKey();
            usernameBox.Text = SettingsStore.ReadStoredId();

            PlayImageLogo(LauncherSettings2.LinkIngLogo);
            phraseLabel.Content = LauncherSettings2.Frase;

            ConfigMenu();
            ConfigWindowMode();
            ConfigAudioSettings();
            ConfigWindowIcon();

            // The TrayIconManager is constructed and disposed at once, so whatever it does happens
            // inside its constructor and Dispose.
            using (new TrayIconManager())
            {
            }

            // The null-conditional chain passes null instead of throwing when no license or config
            // is loaded. The array order is the order in which ApplySocialVisibility receives the
            // buttons.
            SocialButtonLayout.ApplySocialVisibility(
                AppState.License?.Config?.Social,
                new Button[]
                {
                    youtubeButton,
                    facebookButton,
                    whatsappButton,
                    instagramButton,
                    discordButton,
                    tiktokButton
                }
            );

            // Starts a fire-and-forget probe; the constructor does not wait for the result.
            ConfigureServerStatus();

            ExecuteOrder();
            Timer();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The "as" cast and the null-conditional Begin mean a missing key, or a resource that
            // is not a Storyboard, just skips the entrance animation.
            var sb = this.Resources[ResourceStrings.GetString046()] as Storyboard;

            sb?.Begin();
        }

        private void Grid_Loaded(object sender, RoutedEventArgs e)
        {
            // Text is translated first, so the status label and the localized message below use
            // the current language.
            RefreshLocalizedText();

            // Server checks start only when the license status matches the expected string,
            // ignoring case; any other value shows a localized message and starts nothing.
            if (string.Equals(
                    LauncherSettings2.LicenseStatus,
                    ResourceStrings.GetString047(),
                    StringComparison.OrdinalIgnoreCase))
            {
                ServerChecker.StartServerCheck();
            }
            else
            {
                MessageBox.Show(
                    LocalizedText.GetText(ResourceStrings.GetString048())
                );
            }
        }

        /// <summary>
        /// Chooses between news mode and banner mode. News mode is used when either EnableNews is 1
        /// or the feed is enabled; List_News then prefers the feed when both are set.
        /// </summary>
        private void ExecuteOrder()
        {
            if (LauncherSettings2.EnableNews == 1 || LauncherSettings2.EnableFeedRss)
            {
                animatedBanner.Visibility = Visibility.Hidden;
                newsBanner.Visibility = Visibility.Visible;
                newsList.Visibility = Visibility.Visible;

                List_News();
                return;
            }

            // In banner mode newsBanner shows a fixed image from the resource strings, and
            // animatedBanner is made visible alongside it to carry the slides.
            newsBanner.Source = new BitmapImage(
                new Uri(ResourceStrings.GetString049())
            );

            newsBanner.Visibility = Visibility.Visible;
            animatedBanner.Visibility = Visibility.Visible;

            LoadSlideUrls();

            // _bannerIndex is still 0 here, so the first slide appears at once instead of after
            // the first tick; a blank entry is ignored by PlayImageBanner.
            if (urlsBanner.Length > 0)
            {
                PlayImageBanner(urlsBanner[_bannerIndex]);
            }
        }

        /// <summary>
        /// Runs as async void from the constructor. In the feed branch the await resumes on the UI
        /// thread, which is why ItemsSource can be set directly after FetchFeedAsync. Otherwise up
        /// to eight manual entries are added in settings order, skipping incomplete pairs; with
        /// News3 blank the list holds entries 1, 2, 4 and so on.
        /// </summary>
        private async void List_News()
        {
            if (LauncherSettings2.EnableFeedRss)
            {
                var posts = await FeedClient.FetchFeedAsync(
                    LauncherSettings2.UrlFeedRss,
                    LauncherSettings2.ForumType,
                    LauncherSettings2.MaxPostFeedRss,
                    LauncherSettings2.MaxTopicoFeedRss
                );

                newsList.ItemsSource = posts;
                return;
            }

            var manualPosts = new List<FeedItem>();

            AddPostIfValid(LauncherSettings2.News1, LauncherSettings2.LinkNews1, manualPosts);
            AddPostIfValid(LauncherSettings2.News2, LauncherSettings2.LinkNews2, manualPosts);
            AddPostIfValid(LauncherSettings2.News3, LauncherSettings2.LinkNews3, manualPosts);
            AddPostIfValid(LauncherSettings2.News4, LauncherSettings2.LinkNews4, manualPosts);
            AddPostIfValid(LauncherSettings2.News5, LauncherSettings2.LinkNews5, manualPosts);
            AddPostIfValid(LauncherSettings2.News6, LauncherSettings2.LinkNews6, manualPosts);
            AddPostIfValid(LauncherSettings2.News7, LauncherSettings2.LinkNews7, manualPosts);
            AddPostIfValid(LauncherSettings2.News8, LauncherSettings2.LinkNews8, manualPosts);

            newsList.ItemsSource = manualPosts;
        }

        /// <summary>
        /// Adds an entry only when both title and url have non-whitespace text. A title with an
        /// empty link is dropped, so every row in the manual list has something to open.
        /// </summary>
        private static void AddPostIfValid(
            string title,
            string url,
            List<FeedItem> posts)
        {
            if (string.IsNullOrWhiteSpace(title) ||
                string.IsNullOrWhiteSpace(url))
            {
                return;
            }

            posts.Add(new FeedItem
            {
                Title = title,
                Url = url
            });
        }

        /// <summary>
        /// ContainerFromElement walks up from the element actually clicked to its ListViewItem, so
        /// clicks on text or images inside a row still resolve to that row. A click on empty list
        /// space yields null and does nothing. Only http and https URLs are opened.
        /// </summary>
        private void GoToUrl(object sender, MouseButtonEventArgs e)
        {
            if (!(sender is ListView listView))
            {
                return;
            }

            var originalSource = e.OriginalSource as System.Windows.DependencyObject;
            var listViewItem = ItemsControl.ContainerFromElement(listView, originalSource) as ListViewItem;

            if (listViewItem != null)
            {
                var post = listViewItem.DataContext as FeedItem;

                if (post != null && IsWebUrl(post.Url))
                {
                    OpenUrl(post.Url);
                }
            }
        }

        /// <summary>
        /// Requires an absolute URI with an http or https scheme. A relative path such as news/1
        /// fails TryCreate, and an absolute file: URI fails the scheme check.
        /// </summary>
        private static bool IsWebUrl(string url)
        {
            return Uri.TryCreate(url, UriKind.Absolute, out var uri) &&
                   (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
        }

        /// <summary>
        /// Forwards wheel input to the ScrollViewer inside newsList. Delta is positive when the
        /// wheel rolls away from the user, so subtracting it scrolls toward the top. Setting
        /// Handled keeps the event from also being processed further up the tree.
        /// </summary>
        private void NewsBanner_Mouse_Wheel(object sender, MouseWheelEventArgs e)
        {
            var sv = VisualTreeUtil.FindDescendant<ScrollViewer>(newsList);
            if (sv != null)
            {
                sv.ScrollToVerticalOffset(sv.VerticalOffset - e.Delta);
                e.Handled = true;
            }
        }

        /// <summary>
        /// A blank URL leaves the logo empty. OnLoad reads the image fully when loading completes.
        /// The catch covers errors raised while the Uri and bitmap are set up, such as a malformed
        /// or relative URL, and logs them instead of failing construction.
        /// </summary>
        private void PlayImageLogo(string url)
        {
            if (string.IsNullOrWhiteSpace(url)) return;
            try
            {
                var bmp = new BitmapImage();
                bmp.BeginInit();
                bmp.UriSource = new Uri(url, UriKind.Absolute);
                bmp.CacheOption = BitmapCacheOption.OnLoad;
                bmp.EndInit();
                logoImage.Source = bmp;
            }
            catch (Exception ex)
            {
                Logger.LogWarning(ResourceStrings.GetString051(), ResourceStrings.GetString052() + ex.Message);
            }
        }

        private void ConfigWindowIcon()
        {
            // The icon is replaced only when the file exists; any load error is swallowed and the
            // window keeps its default icon.
            try { if (File.Exists(AppState.IconPath)) Icon = BitmapFrame.Create(new Uri(AppState.IconPath, UriKind.Absolute)); } catch { }
        }

        private void ConfigMenu()
        {
            menuButton1.Content = LauncherSettings2.Menu1;
            menuButton2.Content = LauncherSettings2.Menu2;
            menuButton3.Content = LauncherSettings2.Menu3;
            menuButton4.Content = LauncherSettings2.Menu4;
        }

        private void Btn_menu1_Click(object sender, RoutedEventArgs e) => OpenUrl(LauncherSettings2.LinkMenu1);
        private void Btn_menu2_Click(object sender, RoutedEventArgs e) => OpenUrl(LauncherSettings2.LinkMenu2);
        private void Btn_menu3_Click(object sender, RoutedEventArgs e) => OpenUrl(LauncherSettings2.LinkMenu3);
        private void Btn_menu4_Click(object sender, RoutedEventArgs e) => OpenUrl(LauncherSettings2.LinkMenu4);
        private void Lbl_phrase_MouseLeftButtonDown(object sender, MouseButtonEventArgs e) => OpenUrl(LauncherSettings2.LinkFrase);
        private void Img_logo_MouseLeftButtonDown(object sender, MouseButtonEventArgs e) => OpenUrl(LauncherSettings2.LinkLogo);

        /// <summary>
        /// Does nothing until loading is complete, which repeats the guard that
        /// PbStatus_ValueChanged applies to the button. When plugin 1 is active and its binary is
        /// not already running, the plugin is launched first. The main binary launches next and the
        /// window minimizes.
        /// </summary>
        private void Btn_Check_Click(object sender, RoutedEventArgs e)
        {
            if (loadProgress.Value != loadProgress.Maximum) return;
            if (AppState.Plugin1Active && !WmiChecker.IsBinaryRunning(AppState.Plugin1Name)) ProcessLauncher.LaunchPlugin1();
            ProcessLauncher.LaunchBinary();
            WindowState = WindowState.Minimized;
        }

        /// <summary>
        /// Enables play only when Value equals Maximum exactly. Any partial value disables the
        /// button and shows the No cursor.
        /// </summary>
        private void PbStatus_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            bool complete = loadProgress.Value == loadProgress.Maximum;

            playButton.IsEnabled = complete;
            playButton.Cursor = complete ? Cursors.Hand : Cursors.No;
        }

        /// <summary>
        /// Reads window mode from one of two stores. For the matching MuVersion it reads a registry
        /// value under the current user; a missing key or value gives 0, which leaves the box
        /// unchecked. Otherwise it compares line index 2 of the launcher option file with a fixed
        /// string. Any error is swallowed and the check box keeps its XAML state.
        /// </summary>
        private void ConfigWindowMode()
        {
            try
            {
                if (AppState.MuVersion == ResourceStrings.GetString010())
                {
                    using (var key = Registry.CurrentUser.OpenSubKey(ResourceStrings.GetString006()))
                    {
                        windowModeCheck.IsChecked =
                            Convert.ToInt32(key?.GetValue(ResourceStrings.GetString011(), 0)) == 1;
                    }

                    return;
                }

                string value =
                    FileHelper.ReadLine(AppState.LauncherOptionPath, 2);

                windowModeCheck.IsChecked =
                    value == ResourceStrings.GetString012();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Converts the check state to 1 or 0 and writes it to the same store ConfigWindowMode
        /// reads. The registry key is opened writable; if it does not exist, the null-conditional
        /// SetValue skips the write silently. Errors are logged instead of thrown.
        /// </summary>
        private void ChkWindowMode_Click(object sender, RoutedEventArgs e)
        {
            int value =
                windowModeCheck.IsChecked == true
                    ? 1
                    : 0;

            try
            {
                if (AppState.MuVersion == ResourceStrings.GetString010())
                {
                    using (var key = Registry.CurrentUser.OpenSubKey(ResourceStrings.GetString006(), true))
                    {
                        key?.SetValue(
                            ResourceStrings.GetString011(),
                            value,
                            RegistryValueKind.DWord);
                    }

                    return;
                }

                // Writes to the same line index 2 that ConfigWindowMode reads, so the two must
                // change together.
                FileHelper.WriteLine(
                    AppState.LauncherOptionPath,
                    2,
                    string.Format(ResourceStrings.GetString018(), value));
            }
            catch (Exception ex)
            {
                Logger.LogException(ResourceStrings.GetString053(), ex);
            }
        }

        /// <summary>
        /// The music toggle stays visible only when the settings file exists and holds a non-blank
        /// value for the key, so the toggle never shows a state it could not read. It is checked
        /// when the stored value equals a fixed string.
        /// </summary>
        private void ConfigAudioSettings()
        {
            if (!File.Exists(AppState.SettingsPath))
            {
                musicToggle.Visibility = Visibility.Hidden;
                return;
            }

            var music = new IniFile(AppState.SettingsPath);

            string disabled =
                music.GetValue(
                    ResourceStrings.GetString054(),
                    ResourceStrings.GetString055());

            if (string.IsNullOrWhiteSpace(disabled))
            {
                musicToggle.Visibility = Visibility.Hidden;
                return;
            }

            _musicValue = disabled;

            musicToggle.IsChecked =
                disabled == ResourceStrings.GetString010();
        }

        /// <summary>
        /// The Checked and Unchecked handlers both save, so each change of the toggle is persisted
        /// immediately.
        /// </summary>
        private void Chm_Music_Checked(object sender, RoutedEventArgs e)
        {
            SaveAudioSettings();
        }

        private void Chm_Music_Unchecked(object sender, RoutedEventArgs e)
        {
            SaveAudioSettings();
        }

        /// <summary>
        /// Maps the toggle to one of two fixed strings and writes it after a fixed prefix. A new
        /// IniFile is created for each save, using the same section and key that
        /// ConfigAudioSettings reads.
        /// </summary>
        private void SaveAudioSettings()
        {
            _musicValue =
                musicToggle.IsChecked.GetValueOrDefault()
                    ? ResourceStrings.GetString010()
                    : ResourceStrings.GetString056();

            var writer = new IniFile(AppState.SettingsPath);

            writer.SetValue(
                ResourceStrings.GetString054(),
                ResourceStrings.GetString055(),
                ResourceStrings.GetString024() + _musicValue);
        }

        /// <summary>
        /// Shows both status labels and starts the probe only when ServerStatus is 1. PortaCs is
        /// converted before TryConnectAsync runs, so non-numeric port text throws here, inside the
        /// constructor, rather than inside the probe's catch.
        /// </summary>
        private void ConfigureServerStatus()
        {
            if (LauncherSettings2.ServerStatus == 1)
            {
                serverStatusLabel.Visibility = Visibility.Visible;
                serverStateLabel.Visibility = Visibility.Visible;

                _ = TryConnectAsync(
                    LauncherSettings2.IpVps,
                    Convert.ToInt32(LauncherSettings2.PortaCs)
                );
                return;
            }

            serverStatusLabel.Visibility = Visibility.Hidden;
            serverStateLabel.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Races ConnectAsync against a 2000 ms delay. The server counts as up only if the connect
        /// task finished first and the client reports Connected. A quick refusal also finishes
        /// first but leaves Connected false, so it reads as down. Leaving the using block disposes
        /// the client, which also ends a connect still pending after the timeout. Dispatcher.Invoke
        /// runs the label update on the UI thread.
        /// </summary>
        private async Task TryConnectAsync(string host, int port)
        {
            try
            {
                using (var client = new TcpClient())
                {
                    var connectTask = client.ConnectAsync(host, port);

                    var result = await Task.WhenAny(
                        connectTask,
                        Task.Delay(2000)
                    );

                    bool conectou =
                        result == connectTask &&
                        client.Connected;

                    Dispatcher.Invoke(() =>
                    {
                        Server_Status(conectou);
                    });
                }
            }
            catch
            {
                Dispatcher.Invoke(() =>
                {
                    Server_Status(false);
                });
            }
        }

        /// <summary>
        /// Stores the result in _conectServ so RefreshLocalizedText can redraw it later. Colors the
        /// state label green (ARGB 255, 8, 191, 41) when up and red when down, and picks the
        /// matching localized word.
        /// </summary>
        private void Server_Status(bool conectou)
        {
            _conectServ = conectou ? 1 : 0;

            serverStatusLabel.Content =
                LocalizedStrings.GetLocalizedText(LocalizedStrings.MainWindowTexts, ResourceStrings.GetString057());

            serverStateLabel.Foreground =
                new SolidColorBrush(
                    conectou ?
                    Color.FromArgb(255, 8, 191, 41) :
                    Colors.Red);

            serverStateLabel.Content =
                LocalizedStrings.GetLocalizedText(
                    LocalizedStrings.MainWindowTexts,
                    conectou ?
                    ResourceStrings.GetString059() :
                    ResourceStrings.GetString058());
        }

        private void Btn_youtube_Click(object sender, RoutedEventArgs e) => OpenUrl(LauncherSettings2.Link_youtube);
        private void Btn_fb_Click(object sender, RoutedEventArgs e) => OpenUrl(LauncherSettings2.Link_Facebook);
        private void Btn_zapp_Click(object sender, RoutedEventArgs e) => OpenUrl(LauncherSettings2.Link_Whastapp);
        private void Btn_insta_Click(object sender, RoutedEventArgs e) => OpenUrl(LauncherSettings2.Link_Instagran);
        private void Btn_discord_Click(object sender, RoutedEventArgs e) => OpenUrl(LauncherSettings2.Link_Discord);
        private void Btn_tiktok_Click(object sender, RoutedEventArgs e) => OpenUrl(LauncherSettings2.Link_Tiktok);

        /// <summary>
        /// Saves the id on every text change, including each keystroke, so the last value typed is
        /// always stored.
        /// </summary>
        private void txtUsername_TextChanged(object sender, TextChangedEventArgs e)
        {
            SettingsStore.SaveUserId(usernameBox.Text);
        }

        /// <summary>
        /// Selects all text when a text box gains focus, so typing replaces the old value.
        /// </summary>
        private void GotFocusEventHandler(object sender, RoutedEventArgs e) => (sender as TextBox)?.SelectAll();
        /// <summary>
        /// The first click on an unfocused text box is consumed and only gives it focus. Otherwise
        /// the click would place the caret and undo the SelectAll done in GotFocusEventHandler.
        /// </summary>
        private void PreviewMouseLeftButtonDownEventHandler(object sender, MouseButtonEventArgs e)
        {
            if (!(sender is TextBox txtBox)) return;

            if (!txtBox.IsKeyboardFocusWithin)
            {
                e.Handled = true;
                txtBox.Focus();
            }
        }

        /// <summary>
        /// DragMove throws when the left button is no longer pressed; the empty catch ignores that
        /// case.
        /// </summary>
        private void Win_MouseDown(object sender, MouseButtonEventArgs e) { try { if (e.ChangedButton == MouseButton.Left) DragMove(); } catch { } }
        private void Btn_minimize_Click(object sender, RoutedEventArgs e) => WindowState = WindowState.Minimized;

        /// <summary>
        /// Waits for the exit animation, then clears the GIF cache before closing. Shutdown ends
        /// the application even if other windows are still open.
        /// </summary>
        private async void Btn_quit_Click(object sender, RoutedEventArgs e)
        {
            await PlayExitAnimationAsync();

            ClearSlideCache();
            Close();

            System.Windows.Application.Current.Shutdown();
        }

        /// <summary>
        /// Waits a fixed 2000 ms whether or not the storyboard was found, so the quit delay does
        /// not depend on the animation's length.
        /// </summary>
        private async Task PlayExitAnimationAsync()
        {
            var story = Resources["FadeAndSlideAndScaleAndRotateOutStoryboard"] as Storyboard;
            story?.Begin();
            await Task.Delay(2000);
        }

        /// <summary>
        /// Deletes the cache folder and everything in it. Failures such as a file still in use are
        /// ignored; GetExistingFileDownload recreates the folder when needed.
        /// </summary>
        private void ClearSlideCache()
        {
            try
            {
                if (Directory.Exists(CacheFolder))
                {
                    Directory.Delete(CacheFolder, true);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Opens Options as a modal dialog owned by this window, so the launcher is blocked until
        /// it closes.
        /// </summary>
        private void Btn_options_Click(object sender, RoutedEventArgs e)
        {
            var f = new Options();
            f.Owner = this;
            f.ShowDialog();
        }

        /// <summary>
        /// Re-applies translations to the controls, then sets the state label from _conectServ so
        /// the status word matches the last probe in the current language. The play button font
        /// size is reset on every call.
        /// </summary>
        internal void RefreshLocalizedText()
        {
            playButton.FontSize = 16.75;
            VisualTreeUtil.TranslateControls(this, LocalizedStrings.MainWindowTexts);
            serverStateLabel.Content = LocalizedStrings.GetLocalizedText(LocalizedStrings.MainWindowTexts, _conectServ == 1 ? ResourceStrings.GetString059() : ResourceStrings.GetString058());

        }

        /// <summary>
        /// UseShellExecute lets the shell open the URL with the default handler. Blank URLs are
        /// ignored, and launch failures are logged instead of thrown, so menu and social buttons
        /// with no link configured do nothing.
        /// </summary>
        private static void OpenUrl(string url)
        {
            if (string.IsNullOrWhiteSpace(url))
            {
                return;
            }

            try
            {
                Process.Start(new ProcessStartInfo
                {
                    FileName = url,
                    UseShellExecute = true
                });
            }
            catch (Exception ex)
            {
                Logger.LogWarning(
                    ResourceStrings.GetString060(),
                    ResourceStrings.GetString061() + url + ResourceStrings.GetString062() + ex.Message);
            }
        }

        /// <summary>
        /// Builds the cache file name from the URL's hash code, so within one run the same URL maps
        /// to the same file and later ticks reuse the download instead of fetching it again. The
        /// folder is created only when a download is needed.
        /// </summary>
        private async Task<string> GetExistingFileDownload(string url)
        {
            var hash = url.GetHashCode();
            var nomeArquivo = string.Format(ResourceStrings.GetSlideCacheFileFormat(), hash);
            var caminhoLocal = Path.Combine(CacheFolder, nomeArquivo);

            if (File.Exists(caminhoLocal))
            {
                return caminhoLocal;
            }

            if (!Directory.Exists(CacheFolder))
            {
                Directory.CreateDirectory(CacheFolder);
            }

            using (var client = new WebClient())
            {
                await client.DownloadFileTaskAsync(new Uri(url), caminhoLocal);
            }

            return caminhoLocal;
        }

        /// <summary>
        /// Runs as async void from ExecuteOrder and timer_Tick. URLs whose extension, lowercased,
        /// matches the GIF extension are downloaded to the cache and shown through WpfAnimatedGif.
        /// Every other URL is loaded directly. Any failure is logged, and the previous slide stays
        /// on screen.
        /// </summary>
        private async void PlayImageBanner(string url)
        {
            if (string.IsNullOrWhiteSpace(url))
            {
                return;
            }

            try
            {
                // The branch below is chosen by whether caminho differs from url, which is only
                // the case after a cache download.
                string caminho =
                    Path.GetExtension(url).ToLower() == ResourceStrings.GetGifExtension()
                        ? await GetExistingFileDownload(url)
                        : url;

                if (caminho != url)
                {
                    var bmp = new BitmapImage();

                    bmp.BeginInit();
                    bmp.UriSource = new Uri(caminho);
                    bmp.CacheOption = BitmapCacheOption.OnLoad;
                    bmp.EndInit();

                    Dispatcher.Invoke(() =>
                        ImageBehavior.SetAnimatedSource(
                            animatedBanner,
                            bmp
                        )
                    );
                }
                else
                {
                    var bmp = new BitmapImage();

                    bmp.BeginInit();
                    bmp.UriSource = new Uri(url, UriKind.Absolute);
                    bmp.CacheOption = BitmapCacheOption.OnLoad;
                    bmp.EndInit();

                    Dispatcher.Invoke(() =>
                    {
                        // The animated source is cleared first so a GIF from an earlier slide
                        // stops playing before the static image is set.
                        ImageBehavior.SetAnimatedSource(
                            animatedBanner,
                            null
                        );

                        animatedBanner.Source = bmp;
                    });
                }

                // The slide transition runs only after an image was set; a failed load skips it.
                EffectSlideImage();
            }
            catch (Exception ex)
            {
                Logger.LogWarning(
                    "Erro carregar banner",
                    "URL: " + url + ResourceStrings.GetString062() + ex.Message
                );
            }
        }

        /// <summary>
        /// FindResource throws when the key is missing, unlike the Resources indexer used in
        /// Window_Loaded. Here the call sits inside PlayImageBanner's try, so a missing key is
        /// logged there.
        /// </summary>
        private void EffectSlideImage()
        {
            (FindResource(ResourceStrings.GetString050()) as Storyboard)?.Begin();
        }

        private void Img_slid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The link order mirrors the image order in LoadSlideUrls, so slot N of one array
            // belongs to slot N of the other.
            var links = new[]
            {
                LauncherSettings2.SLinkSlide1,
                LauncherSettings2.SLinkSlide2,
                LauncherSettings2.SLinkSlide3,
                LauncherSettings2.SLinkSlide4,
                LauncherSettings2.SLinkSlide5
            };

            // The bound check keeps an index beyond five entries from throwing; a blank link is
            // then ignored by OpenUrl.
            if (_bannerIndex < links.Length)
            {
                OpenUrl(links[_bannerIndex]);
            }
        }

        /// <summary>
        /// Replaces urlsBanner with the five configured slide image URLs, blanks included, so slot
        /// positions stay aligned with the link array.
        /// </summary>
        private void LoadSlideUrls()
        {
            urlsBanner = new[]
            {
                LauncherSettings2.IngLinkSlide1,
                LauncherSettings2.IngLinkSlide2,
                LauncherSettings2.IngLinkSlide3,
                LauncherSettings2.IngLinkSlide4,
                LauncherSettings2.IngLinkSlide5
            };
        }

        /// <summary>
        /// A non-positive interval falls back to 5 seconds, so 0 gives 5 and 8 stays 8. A
        /// DispatcherTimer raises Tick on the UI thread, so timer_Tick can touch controls directly.
        /// </summary>
        private void Timer()
        {
            var intervalSeconds =
                AppState.SlideIntervalSeconds > 0
                    ? AppState.SlideIntervalSeconds
                    : 5;

            _timer = new DispatcherTimer
            {
                Interval = TimeSpan.FromSeconds(intervalSeconds)
            };

            _timer.Tick += timer_Tick;
            _timer.Start();
        }

        /// <summary>
        /// Advances cyclically; with five slots, index 4 becomes (4 + 1) % 5 = 0. A blank slot
        /// leaves the previous image showing for that interval while _bannerIndex points at the
        /// blank slot, and that is the index a banner click uses.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            if (urlsBanner == null || urlsBanner.Length == 0)
            {
                return;
            }

            _bannerIndex = (_bannerIndex + 1) % urlsBanner.Length;

            PlayImageBanner(urlsBanner[_bannerIndex]);
        }
    }
}
