/*
 * Shows one user box and one password box for each saved login account, then writes the edited
 * values back. The constructor loads the accounts from MultiLoginAccounts and builds the controls
 * in code. It then sets the icon and the link visibility. Centering waits for the Loaded event.
 * Each row's boxes are added in pairs to two lists, so SaveAccounts can read them by the same
 * index and pass two parallel lists on before closing the window.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using App.Licensing;
using Resources;

namespace LauncherPro.Views
{
    public partial class XAccountForm : Window
    {
        /// <summary>
        /// May be null, and CreateAccountControls then builds no rows.
        /// </summary>
        private readonly LoginAccounts? _account;
        /// <summary>
        /// Filled in step with _passwordBoxes, one entry per account row, so index i in both lists
        /// refers to the same account.
        /// </summary>
        private readonly List<TextBox> _userTextBoxes = new();
        private readonly List<PasswordBox> _passwordBoxes = new();

        public XAccountForm()
        {
            InitializeComponent();
            // Must run before CreateAccountControls, which reads _account to decide how many rows
            // to build.
            _account = MultiLoginAccounts.LoadAccounts();
            CreateAccountControls();
            LoadWindowIcon();
            UpdateLinkLabel();
        }

        /// <summary>
        /// Runs on Loaded rather than in the constructor because ActualWidth and ActualHeight are
        /// only set after layout.
        /// </summary>
        private void WindowLoaded(object sender, RoutedEventArgs e)
        {
            CenterToParent();
        }

        private void LoadWindowIcon()
        {
            try
            {
                if (File.Exists(AppState.IconPath))
                {
                    Icon = System.Windows.Media.Imaging.BitmapFrame.Create(new Uri(AppState.IconPath, UriKind.Absolute));
                }
            }
            catch
            {
                // O ícone da janela é opcional; ignora qualquer erro.
            }
        }

        /// <summary>
        /// Places this window over the middle of the main window. For example, a parent with Left
        /// 100 and Width 800 and this window's ActualWidth of 400 give Left 100 + (800 - 400) / 2 =
        /// 300.
        /// </summary>
        private void CenterToParent()
        {
            var parent = Application.Current.MainWindow;
            Left = parent.Left + ((parent.Width - ActualWidth) / 2);
            Top = parent.Top + ((parent.Height - ActualHeight) / 2);
        }

        private void UpdateLinkLabel()
        {
            // When the setting is zero the link is hidden. It still reserves its layout space,
            // because Hidden, unlike Collapsed, keeps its room.
            if (LauncherSettings2.DAutorais == 0)
            {
                LinkLabel.Visibility = Visibility.Hidden;
            }
        }

        private void CreateAccountControls()
        {
            // This return also skips setting the button and header text, so those keep their XAML
            // values when there are no accounts.
            if (_account == null || _account.Amount <= 0)
            {
                return;
            }

            // Each row sits 30 units below the previous one, and its labels sit 4 units above its
            // boxes. Row i, counted from zero, has its boxes at top 100 + 30 * i, so the third row
            // is at 160 with its labels at 156.
            double userLabelTop = 96;
            double passwordLabelTop = 96;
            double userTop = 100;
            double passwordTop = 100;

            for (int i = 0; i < _account.Amount; i++)
            {
                // Row numbers shown to the user start at 1, hence i + 1. Both labels use the same
                // format string with a different localized word.
                string userLabelText = string.Format(ResourceStrings.GetString036(), LocalizedStrings.GetLocalizedText(LocalizedStrings.AccountFormTexts, ResourceStrings.GetString037()), i + 1);
                string passwordLabelText = string.Format(ResourceStrings.GetString036(), LocalizedStrings.GetLocalizedText(LocalizedStrings.AccountFormTexts, ResourceStrings.GetString038()), i + 1);

                // The columns are the user label at 24, the user box at 104, the password label at
                // 195 and the password box at 280.
                CreateLabel(string.Format(ResourceStrings.GetString039(), i + 1), userLabelText, 24, userLabelTop);
                CreateLabel(string.Format(ResourceStrings.GetString040(), i + 1), passwordLabelText, 195, passwordLabelTop);
                // Users and Passwords are indexed by i up to Amount, so both must hold at least
                // Amount entries.
                CreateTextBox(string.Format(ResourceStrings.GetString041(), i + 1), _account.Users[i], 104, userTop);
                CreatePasswordBox(string.Format(ResourceStrings.GetString042(), i + 1), _account.Passwords[i], 280, passwordTop);

                userLabelTop += 30;
                userTop += 30;
                passwordLabelTop += 30;
                passwordTop += 30;
            }

            SaveButton.Content = LocalizedStrings.GetLocalizedText(LocalizedStrings.AccountFormTexts, ResourceStrings.GetString043());
            HeaderLabel.Content = LocalizedStrings.GetLocalizedText(LocalizedStrings.AccountFormTexts, ResourceStrings.GetString044());
        }

        /// <summary>
        /// A null value shows as an empty box. Input is capped at 10 characters, which also caps
        /// what SaveAccounts can write back.
        /// </summary>
        private void CreateTextBox(string name, string? value, double left, double top)
        {
            TextBox textBox = new()
            {
                Name = name,
                Text = value ?? string.Empty,
                MaxLength = 10,
                FontSize = 11.25,
                FontWeight = FontWeights.Bold,
                Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Black),
                Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.White),
                Width = 90,
                Margin = new Thickness(left, top, 0, 0),
                HorizontalAlignment = HorizontalAlignment.Left,
                VerticalAlignment = VerticalAlignment.Top,
            };

            // Together these make a click into an unfocused box select all of its content. See
            // TextBoxPreviewMouseDown.
            textBox.GotFocus += TextBoxGotFocus;
            textBox.PreviewMouseDown += TextBoxPreviewMouseDown;
            inputGrid.Children.Add(textBox);
            _userTextBoxes.Add(textBox);
        }

        private void CreatePasswordBox(string name, string? value, double left, double top)
        {
            var passwordBox = new PasswordBox
            {
                Name = name,
                Password = value ?? string.Empty,
                MaxLength = 10,
                FontSize = 11.25,
                FontWeight = FontWeights.Bold,
                Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Black),
                Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.White),
                Width = 90,
                Margin = new Thickness(left, top, 0, 0),
                HorizontalAlignment = HorizontalAlignment.Left,
                VerticalAlignment = VerticalAlignment.Top,
            };

            passwordBox.GotFocus += PasswordBoxGotFocus;
            passwordBox.PreviewMouseDown += PasswordBoxPreviewMouseDown;
            inputGrid.Children.Add(passwordBox);
            _passwordBoxes.Add(passwordBox);
        }

        /// <summary>
        /// Labels are not kept in a list because nothing reads them back.
        /// </summary>
        private void CreateLabel(string name, string content, double left, double top)
        {
            var label = new Label
            {
                Name = name,
                Content = content,
                Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.White),
                Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Transparent),
                Margin = new Thickness(left, top, 0, 0),
                HorizontalAlignment = HorizontalAlignment.Left,
                VerticalAlignment = VerticalAlignment.Top,
            };

            inputGrid.Children.Add(label);
        }

        /// <summary>
        /// Relies on both lists having the same count, since they are filled in pairs and the user
        /// list drives the loop. An empty form saves two empty lists. The window closes right after
        /// saving.
        /// </summary>
        private void SaveAccounts()
        {
            var users = new List<string>();
            var passwords = new List<string>();

            for (int i = 0; i < _userTextBoxes.Count; i++)
            {
                users.Add(_userTextBoxes[i].Text);
                passwords.Add(_passwordBoxes[i].Password);
            }

            MultiLoginAccounts.SaveAccounts(users, passwords);
            Close();
        }

        /// <summary>
        /// DragMove only works while the left button is pressed, hence the check.
        /// </summary>
        private void Window_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left)
            {
                DragMove();
            }
        }

        private void BtnCancelar_Click(object sender, RoutedEventArgs e) => Close();
        private void BtnSalvar_Click(object sender, RoutedEventArgs e) => SaveAccounts();

        /// <summary>
        /// Opens the target through the shell, so the system's default handler chooses the program.
        /// </summary>
        private void LinkLabel_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                var startInfo = new ProcessStartInfo
                {
                    FileName = ResourceStrings.GetString034(),
                    UseShellExecute = true,
                };

                Process.Start(startInfo);
            }
            catch
            {
                // Abrir a URL é não-crítico; em caso de falha, ignora silenciosamente.
            }
        }

        private void TextBoxGotFocus(object sender, RoutedEventArgs e)
        {
            (sender as TextBox)?.SelectAll();
        }

        /// <summary>
        /// Marking the event handled stops the click from placing the caret and clearing the
        /// selection that GotFocus makes. Once the box has focus, later clicks pass through
        /// normally so the caret can be placed.
        /// </summary>
        private void TextBoxPreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (sender is TextBox textBox && !textBox.IsKeyboardFocusWithin)
            {
                e.Handled = true;
                textBox.Focus();
            }
        }

        private void PasswordBoxGotFocus(object sender, RoutedEventArgs e)
        {
            (sender as PasswordBox)?.SelectAll();
        }

        /// <summary>
        /// Does the same for password boxes, so a first click selects the whole password instead of
        /// placing the caret.
        /// </summary>
        private void PasswordBoxPreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (sender is PasswordBox passwordBox && !passwordBox.IsKeyboardFocusWithin)
            {
                e.Handled = true;
                passwordBox.Focus();
            }
        }
    }
}
