using System;
using System.IO;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using App.Licensing;
using LauncherPro.Views.Antilag;

namespace LauncherPro.Views
{
    public partial class Options : Window
    {
        /// <summary>
        /// Settings are read before the window is shown. Translation and centering wait for the
        /// Loaded event, when the window has its size.
        /// </summary>
        public Options()
        {
            InitializeComponent();
            AppState.OptionsWindow = this;
            LoadSettings();
            InitializeWindowIcon();
            InitializeDialogButtons();
        }

        private void GridLoaded(object sender, RoutedEventArgs e)
        {
            CentralizeOwnerWindow();
            VisualTreeUtil.TranslateControls(this, LocalizedStrings.OptionsTexts);
        }

        private void InitializeWindowIcon()
        {
            try
            {
                if (File.Exists(AppState.IconPath))
                    this.Icon = BitmapFrame.Create(new Uri(AppState.IconPath, UriKind.Absolute));
            }
            catch { }
        }

        private void CentralizeOwnerWindow()
        {
            var ownerWindow = Application.Current.MainWindow;
            this.Left = ownerWindow.Left + ((ownerWindow.Width - this.ActualWidth) / 2);
            this.Top = ownerWindow.Top + ((ownerWindow.Height - this.ActualHeight) / 2);
        }

        /// <summary>
        /// The game and launcher language lists are shown only when the licence config turns them
        /// on.
        /// </summary>
        private void LoadSettings()
        {
            tbUsername.Text = SettingsStore.ReadStoredId();

            ResolutionComboBox.ItemsSource = SettingsStore.GetResolutionOptions(LauncherSettings2.Resolution);
            // ClampResolution keeps the stored resolution inside the list before it is selected.
            ResolutionComboBox.SelectedIndex = SettingsStore.ClampResolution(ResolutionComboBox.Items.Count - 1);

            int launcherLanguage = (int)AppState.LanguageFromName(AppState.CultureInfoLang);
            if (LauncherSettings2.AtivarLangsMu == 1)
            {
                GameLanguageComboBox.ItemsSource = SettingsStore.GetGameLanguageOptions(launcherLanguage);
                GameLanguageComboBox.SelectedIndex = SettingsStore.ReadGameLanguageIndex();
            }
            else
            {
                GameLanguageLabel.Visibility = Visibility.Collapsed;
                GameLanguageComboBox.Visibility = Visibility.Collapsed;
            }

            if (LauncherSettings2.AtivarTranslation == 1)
            {
                LanguageComboBox.ItemsSource = AppConstants.LanguageNames;
                LanguageComboBox.SelectedIndex = launcherLanguage;
            }
            else
            {
                LanguageLabel.Visibility = Visibility.Collapsed;
                LanguageComboBox.Visibility = Visibility.Collapsed;
            }
        }

        private void InitializeDialogButtons()
        {
            if (!MultiLoginAccounts.IsMultiLoginActive())
            {
                AccountsButton.Visibility = Visibility.Collapsed;
            }

            if (LauncherSettings2.Antilag != 1)
            {
                AntilagMatrixButton.Visibility = Visibility.Collapsed;
                AntilagEmerShowButton.Visibility = Visibility.Collapsed;
            }
        }

        private void BtSave_Click(object sender, RoutedEventArgs e)
        {
            SettingsStore.SaveUserId(tbUsername.Text);
            SettingsStore.ShowStoredId();
            SettingsStore.SaveResolution(ResolutionComboBox.SelectedIndex);

            if (LauncherSettings2.AtivarLangsMu == 1)
            {
                SettingsStore.SaveGameLanguage(GameLanguageComboBox.SelectedIndex);
            }

            if (LauncherSettings2.AtivarTranslation == 1)
            {
                AppState.CultureInfoLang = AppState.LanguageNameOf((LauncherLanguage)LanguageComboBox.SelectedIndex);
                AppState.MainWindow.RefreshLocalizedText();
            }

            Close();
        }

        private void ButtonCloseClick(object sender, RoutedEventArgs e) => Close();

        private void BtAccounts_Click(object sender, RoutedEventArgs e) => ShowOwnedDialog(new XAccountForm());

        private void BtAntilagMatrix_Click(object sender, RoutedEventArgs e) => ShowOwnedDialog(new AntilagMatrix());

        private void BtAntilagEmerShow_Click(object sender, RoutedEventArgs e) => ShowOwnedDialog(new AntilagEmerShow());

        private void ShowOwnedDialog(Window dialog)
        {
            dialog.Owner = this;
            dialog.ShowDialog();
        }

        /// <summary>
        /// Lets the borderless area drag the window with the left button.
        /// </summary>
        private void WindowMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left) DragMove();
        }
    }
}
