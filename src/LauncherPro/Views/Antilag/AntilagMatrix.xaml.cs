/*
 * Edits a group of launcher settings stored in the INI file at AppState.SettingsPath: an antilag
 * switch with a mode list, auto-start and notify flags, five address and password pairs, and two
 * further groups of on/off flags. The constructor reads every key into string fields and controls,
 * and each checkbox Click handler then rewrites its field from the checkbox. The save button
 * writes those fields, the combo text and the account boxes back, then closes the window. Flag
 * values are one of two resource strings, with GetString056 meaning checked and GetString010
 * meaning unchecked. Saving also passes the first address to SettingsStore and to the username
 * boxes on the main and options windows.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using App.Licensing;
using Resources;

namespace LauncherPro.Views.Antilag
{
    public partial class AntilagMatrix : Window
    {
        #region Campos Internos
        /// <summary>
        /// Each flag field holds the raw INI string for one key and is blank when the key is
        /// missing. After load, only the matching Click handler changes it, and UpdateIniFile saves
        /// the field rather than the checkbox state.
        /// </summary>
        private string _antilagEnabled;
        private string _mode;
        private string _autoStart;
        private string _notify;

        /// <summary>
        /// These fields only fill the boxes at load time; UpdateIniFile reads the address and
        /// password boxes directly.
        /// </summary>
        private string _firstAddress;
        private string _secondAddress;
        private string _thirdAddress;
        private string _fourthAddress;
        private string _fifthAddress;
        private string _firstPassword;
        private string _secondPassword;
        private string _thirdPassword;
        private string _fourthPassword;
        private string _fifthPassword;

        private string _service;
        private string _process;
        private string _thread;
        private string _priority;
        private string _schedule;

        private string _cpu;
        private string _gpu;
        private string _network;
        private string _disk;
        private string _audio;
        private string _power;
        private string _timer;
        #endregion

        /// <summary>
        /// LoadSettings runs right after InitializeComponent because it needs the named controls to
        /// exist.
        /// </summary>
        public AntilagMatrix()
        {
            InitializeComponent();
            LoadSettings();
            InitializeWindowIcon();
            InitializeAlerts();
        }

        /// <summary>
        /// Centering waits for Loaded because ActualWidth and ActualHeight stay zero until layout
        /// has run.
        /// </summary>
        private void GridLoaded(object sender, RoutedEventArgs e)
        {
            CentralizeOwnerWindow();
            TranslateWindow();
        }

        private void InitializeWindowIcon()
        {
            try
            {
                // Any failure while loading the icon is swallowed, and the window keeps its
                // default icon.
                if (File.Exists(AppState.IconPath))
                    this.Icon = BitmapFrame.Create(new Uri(AppState.IconPath, UriKind.Absolute));
            }
            catch { }
        }

        private void CentralizeOwnerWindow()
        {
            var ownerWindow = Application.Current.MainWindow;
            // Example: owner Left 100 and Width 800, this ActualWidth 400, gives Left = 100 + (800
            // - 400) / 2 = 300.
            this.Left = ownerWindow.Left + ((ownerWindow.Width - this.ActualWidth) / 2);
            this.Top = ownerWindow.Top + ((ownerWindow.Height - this.ActualHeight) / 2);
        }

        private void TranslateWindow()
        {
            VisualTreeUtil.TranslateControls(this, LocalizedStrings.AntilagMatrixTexts);
        }

        private void InitializeAlerts()
        {
            // Only a zero value hides the warning; any other value leaves the label as the markup
            // sets it.
            if (LauncherSettings2.DAutorais == 0)
            {
                WarningLabel.Visibility = Visibility.Hidden;
            }
        }

        private void InitializeComboItems()
        {
            // The list begins with the unchecked and checked flag values and ends with
            // GetString072, which Initialize(ComboBox) falls back to when the stored mode matches
            // no item.
            foreach (var mode in new string[]
            {
                ResourceStrings.GetString010(),
                ResourceStrings.GetString056(),
                ResourceStrings.GetString091(),
                ResourceStrings.GetString092(),
                ResourceStrings.GetString093(),
                ResourceStrings.GetString094(),
                ResourceStrings.GetString095(),
                ResourceStrings.GetString096(),
                ResourceStrings.GetString097(),
                ResourceStrings.GetString098(),
                ResourceStrings.GetString099(),
                ResourceStrings.GetString100(),
                ResourceStrings.GetString101(),
                ResourceStrings.GetString102(),
                ResourceStrings.GetString103(),
                ResourceStrings.GetString104(),
                ResourceStrings.GetString105(),
                ResourceStrings.GetString072()
            })
            {
                ModeComboBox.Items.Add(mode);
            }
        }

        private void LoadSettings()
        {
            // Items must be in place before the mode is applied, or Initialize(ComboBox) finds
            // nothing to select.
            InitializeComboItems();

            var ini = new IniFile(AppState.SettingsPath);
            _antilagEnabled = ini.GetValue(ResourceStrings.GetString054(), ResourceStrings.GetString068());
            _mode = ini.GetValue(ResourceStrings.GetString054(), ResourceStrings.GetString069());
            _autoStart = ini.GetValue(ResourceStrings.GetString054(), ResourceStrings.GetString070());
            _notify = ini.GetValue(ResourceStrings.GetString054(), ResourceStrings.GetString071());

            // When the enable key is blank, the antilag checkbox and the combo's enabled state
            // keep their markup values, and the combo gets no selection here.
            if (IsValid(_antilagEnabled))
            {
                AntilagCheckBox.IsChecked = _antilagEnabled == ResourceStrings.GetString056();
                ModeComboBox.IsEnabled = _antilagEnabled == ResourceStrings.GetString056();

                // A blank mode is replaced by GetString072 before matching, so the fallback item
                // is chosen.
                Initialize(ModeComboBox, (IsValid(_mode)) ? _mode : ResourceStrings.GetString072());
            }

            // A missing key disables its checkbox and leaves the field blank, so UpdateIniFile
            // skips that key and it stays absent.
            Initialize(AutoStartCheckBox, _autoStart);
            Initialize(NotifyCheckBox, _notify);

            _firstAddress = ini.GetValue(ResourceStrings.GetString148(), ResourceStrings.GetString149());
            _secondAddress = ini.GetValue(ResourceStrings.GetString148(), ResourceStrings.GetString150());
            _thirdAddress = ini.GetValue(ResourceStrings.GetString148(), ResourceStrings.GetString151());
            _fourthAddress = ini.GetValue(ResourceStrings.GetString148(), ResourceStrings.GetString152());
            _fifthAddress = ini.GetValue(ResourceStrings.GetString148(), ResourceStrings.GetString153());
            _firstPassword = ini.GetValue(ResourceStrings.GetString148(), ResourceStrings.GetString154());
            _secondPassword = ini.GetValue(ResourceStrings.GetString148(), ResourceStrings.GetString155());
            _thirdPassword = ini.GetValue(ResourceStrings.GetString148(), ResourceStrings.GetString156());
            _fourthPassword = ini.GetValue(ResourceStrings.GetString148(), ResourceStrings.GetString157());
            _fifthPassword = ini.GetValue(ResourceStrings.GetString148(), ResourceStrings.GetString158());

            FirstAddressBox.Text = _firstAddress;
            SecondAddressBox.Text = _secondAddress;
            ThirdAddressBox.Text = _thirdAddress;
            FourthAddressBox.Text = _fourthAddress;
            FifthAddressBox.Text = _fifthAddress;
            FirstPasswordBox.Password = _firstPassword;
            SecondPasswordBox.Password = _secondPassword;
            ThirdPasswordBox.Password = _thirdPassword;
            FourthPasswordBox.Password = _fourthPassword;
            FifthPasswordBox.Password = _fifthPassword;

            _service = ini.GetValue(ResourceStrings.GetString124(), ResourceStrings.GetString159());
            _process = ini.GetValue(ResourceStrings.GetString124(), ResourceStrings.GetString160());
            _thread = ini.GetValue(ResourceStrings.GetString124(), ResourceStrings.GetString161());
            _priority = ini.GetValue(ResourceStrings.GetString124(), ResourceStrings.GetString162());
            _schedule = ini.GetValue(ResourceStrings.GetString124(), ResourceStrings.GetString163());

            Initialize(ServiceCheckBox, _service);
            Initialize(ProcessCheckBox, _process);
            Initialize(ThreadCheckBox, _thread);
            Initialize(PriorityCheckBox, _priority);
            Initialize(ScheduleCheckBox, _schedule);

            _cpu = ini.GetValue(ResourceStrings.GetString066(), ResourceStrings.GetString164());
            _gpu = ini.GetValue(ResourceStrings.GetString066(), ResourceStrings.GetString165());
            _network = ini.GetValue(ResourceStrings.GetString066(), ResourceStrings.GetString166());
            _disk = ini.GetValue(ResourceStrings.GetString066(), ResourceStrings.GetString167());
            _audio = ini.GetValue(ResourceStrings.GetString066(), ResourceStrings.GetString168());
            _power = ini.GetValue(ResourceStrings.GetString066(), ResourceStrings.GetString169());
            _timer = ini.GetValue(ResourceStrings.GetString066(), ResourceStrings.GetString170());

            Initialize(CpuCheckBox, _cpu);
            Initialize(GpuCheckBox, _gpu);
            Initialize(NetworkCheckBox, _network);
            Initialize(DiskCheckBox, _disk);
            Initialize(AudioCheckBox, _audio);
            Initialize(PowerCheckBox, _power);
            Initialize(TimerCheckBox, _timer);
        }

        private void BtSave_Click(object sender, RoutedEventArgs e)
        {
            UpdateIniFile();
        }

        /// <summary>
        /// Flags are written from their fields, the mode from the combo text, and accounts from the
        /// boxes. The user name is then updated in the other windows, and the window closes last.
        /// </summary>
        private void UpdateIniFile()
        {
            var ini = new IniFile(AppState.SettingsPath);

            WriteCheckboxEnable(ini, ResourceStrings.GetString066(), ResourceStrings.GetString164(), _cpu);
            WriteCheckboxEnable(ini, ResourceStrings.GetString066(), ResourceStrings.GetString165(), _gpu);
            WriteCheckboxEnable(ini, ResourceStrings.GetString066(), ResourceStrings.GetString166(), _network);
            WriteCheckboxEnable(ini, ResourceStrings.GetString066(), ResourceStrings.GetString167(), _disk);
            WriteCheckboxEnable(ini, ResourceStrings.GetString066(), ResourceStrings.GetString168(), _audio);
            WriteCheckboxEnable(ini, ResourceStrings.GetString066(), ResourceStrings.GetString169(), _power);
            WriteCheckboxEnable(ini, ResourceStrings.GetString066(), ResourceStrings.GetString170(), _timer);

            WriteCheckboxEnable(ini, ResourceStrings.GetString124(), ResourceStrings.GetString159(), _service);
            WriteCheckboxEnable(ini, ResourceStrings.GetString124(), ResourceStrings.GetString160(), _process);
            WriteCheckboxEnable(ini, ResourceStrings.GetString124(), ResourceStrings.GetString161(), _thread);
            WriteCheckboxEnable(ini, ResourceStrings.GetString124(), ResourceStrings.GetString162(), _priority);
            WriteCheckboxEnable(ini, ResourceStrings.GetString124(), ResourceStrings.GetString163(), _schedule);

            // If the antilag key was blank at load and the box was never clicked, the field stays
            // blank and this write is skipped.
            WriteCheckboxEnable(ini, ResourceStrings.GetString054(), ResourceStrings.GetString068(), _antilagEnabled);
            // The mode is written on every save, even when antilag is off. With no selection, Text
            // is empty and only the GetString024 prefix is stored.
            ini.SetValue(ResourceStrings.GetString054(), ResourceStrings.GetString069(), ResourceStrings.GetString024() + ModeComboBox.Text);
            WriteCheckboxEnable(ini, ResourceStrings.GetString054(), ResourceStrings.GetString070(), _autoStart);
            WriteCheckboxEnable(ini, ResourceStrings.GetString054(), ResourceStrings.GetString071(), _notify);

            // Unlike flags, a blank account box is not skipped: it overwrites its key with an
            // empty string.
            WriteAccountSetting(ini, ResourceStrings.GetString149(), FirstAddressBox.Text);
            WriteAccountSetting(ini, ResourceStrings.GetString150(), SecondAddressBox.Text);
            WriteAccountSetting(ini, ResourceStrings.GetString151(), ThirdAddressBox.Text);
            WriteAccountSetting(ini, ResourceStrings.GetString152(), FourthAddressBox.Text);
            WriteAccountSetting(ini, ResourceStrings.GetString153(), FifthAddressBox.Text);
            WriteAccountSetting(ini, ResourceStrings.GetString154(), FirstPasswordBox.Password);
            WriteAccountSetting(ini, ResourceStrings.GetString155(), SecondPasswordBox.Password);
            WriteAccountSetting(ini, ResourceStrings.GetString156(), ThirdPasswordBox.Password);
            WriteAccountSetting(ini, ResourceStrings.GetString157(), FourthPasswordBox.Password);
            WriteAccountSetting(ini, ResourceStrings.GetString158(), FifthPasswordBox.Password);

            // The store receives the raw text, while both username boxes get it with quotes
            // trimmed. The main and options windows are reached through AppState and must exist
            // when saving.
            SettingsStore.SaveUserId(FirstAddressBox.Text);
            AppState.MainWindow.usernameBox.Text = FileHelper.TrimQuotes(FirstAddressBox.Text);
            AppState.OptionsWindow.tbUsername.Text = FileHelper.TrimQuotes(FirstAddressBox.Text);

            // Closing only after every write leaves the window open if any write or window update
            // throws.
            Close();
        }

        /// <summary>
        /// Each Click handler copies the new checkbox state into its field as GetString056 or
        /// GetString010. A disabled checkbox raises no clicks, so its field stays blank.
        /// </summary>
        private void CbCpu_Click(object sender, RoutedEventArgs e)
        {
            _cpu = GetCheckBoxValue(CpuCheckBox);
        }

        private void CbGpu_Click(object sender, RoutedEventArgs e)
        {
            _gpu = GetCheckBoxValue(GpuCheckBox);
        }

        private void CbNetwork_Click(object sender, RoutedEventArgs e)
        {
            _network = GetCheckBoxValue(NetworkCheckBox);
        }

        private void CbDisk_Click(object sender, RoutedEventArgs e)
        {
            _disk = GetCheckBoxValue(DiskCheckBox);
        }

        private void CbAudio_Click(object sender, RoutedEventArgs e)
        {
            _audio = GetCheckBoxValue(AudioCheckBox);
        }

        private void CbPower_Click(object sender, RoutedEventArgs e)
        {
            _power = GetCheckBoxValue(PowerCheckBox);
        }

        private void CbTimer_Click(object sender, RoutedEventArgs e)
        {
            _timer = GetCheckBoxValue(TimerCheckBox);
        }

        private void CbService_Click(object sender, RoutedEventArgs e)
        {
            _service = GetCheckBoxValue(ServiceCheckBox);
        }

        private void CbProcess_Click(object sender, RoutedEventArgs e)
        {
            _process = GetCheckBoxValue(ProcessCheckBox);
        }

        private void CbThread_Click(object sender, RoutedEventArgs e)
        {
            _thread = GetCheckBoxValue(ThreadCheckBox);
        }

        private void CbPriority_Click(object sender, RoutedEventArgs e)
        {
            _priority = GetCheckBoxValue(PriorityCheckBox);
        }

        private void CbSchedule_Click(object sender, RoutedEventArgs e)
        {
            _schedule = GetCheckBoxValue(ScheduleCheckBox);
        }

        private void CbAntilag_Click(object sender, RoutedEventArgs e)
        {
            _antilagEnabled = GetCheckBoxValue(AntilagCheckBox);

            // A null IsChecked counts as unchecked, so the combo is disabled in that case.
            ModeComboBox.IsEnabled = AntilagCheckBox.IsChecked.GetValueOrDefault();
        }

        private void CbAutoStart_Click(object sender, RoutedEventArgs e)
        {
            _autoStart = GetCheckBoxValue(AutoStartCheckBox);
        }

        private void CbNotify_Click(object sender, RoutedEventArgs e)
        {
            _notify = GetCheckBoxValue(NotifyCheckBox);
        }

        private void WindowMouseDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove is called only for the left button, the one it requires to be pressed.
            if (e.ChangedButton == MouseButton.Left) DragMove();
        }

        private void ButtonCloseClick(object sender, RoutedEventArgs e) => Close();

        private void LbUpdateClick(object sender, MouseButtonEventArgs e)
        {
            // Opens the GetString034 target through the shell; if starting it fails, the exception
            // is swallowed and nothing happens.
            try { System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(ResourceStrings.GetString034()) { UseShellExecute = true }); } catch { }
        }

        private void TextBoxSelectAll(object sender, RoutedEventArgs e)
        {
            if (sender is TextBox tb) tb.SelectAll();
        }

        private void TextBoxPreviewMouse(object sender, MouseButtonEventArgs e)
        {
            // The first click on an unfocused box is marked handled and only focuses it, so the
            // click does not place the caret and undo a select-all done on focus.
            if (sender is TextBox tb && !tb.IsKeyboardFocusWithin) { e.Handled = true; tb.Focus(); }
        }

        private void PasswordBoxSelectAll(object sender, RoutedEventArgs e)
        {
            if (sender is PasswordBox pb) pb.SelectAll();
        }

        private void PasswordBoxPreviewMouse(object sender, MouseButtonEventArgs e)
        {
            if (sender is PasswordBox pb && !pb.IsKeyboardFocusWithin) { e.Handled = true; pb.Focus(); }
        }

        /// <summary>
        /// A stored value checks the box only if it equals GetString056 exactly; any other
        /// non-blank value unchecks it, and a blank value disables it.
        /// </summary>
        private static void Initialize(CheckBox checkBox, string value)
        {
            if (IsValid(value))
            {
                checkBox.IsChecked = value == ResourceStrings.GetString056();
            }
            else
            {
                checkBox.IsEnabled = false;
            }
        }

        /// <summary>
        /// The first pass looks for the stored value ignoring case. The second pass selects the
        /// GetString072 item. If neither matches, the current selection is left unchanged.
        /// </summary>
        private static void Initialize(ComboBox comboBox, string value)
        {
            foreach (var item in comboBox.Items)
            {
                if (string.Equals(item.ToString(), value, StringComparison.OrdinalIgnoreCase))
                {
                    comboBox.SelectedItem = item;
                    return;
                }
            }
            foreach (var item in comboBox.Items)
            {
                if (string.Equals(item.ToString(), ResourceStrings.GetString072(), StringComparison.OrdinalIgnoreCase))
                {
                    comboBox.SelectedItem = item;
                    return;
                }
            }
        }

        /// <summary>
        /// Null, empty and whitespace-only strings all count as missing values.
        /// </summary>
        private static bool IsValid(string value) => !string.IsNullOrWhiteSpace(value);

        private static string GetCheckBoxValue(CheckBox checkBox)
        {
            // An indeterminate checkbox yields GetString010, the same as unchecked.
            return checkBox.IsChecked.GetValueOrDefault() ?
                ResourceStrings.GetString056() : ResourceStrings.GetString010();
        }

        private static void WriteCheckboxEnable(IniFile ini, string section, string key, string value)
        {
            // Every stored flag gets the GetString024 prefix, and blank values write nothing, so
            // their keys keep whatever the file already had.
            if (IsValid(value)) ini.SetValue(section, key, ResourceStrings.GetString024() + value);
        }

        private static void WriteAccountSetting(IniFile ini, string key, string value)
        {
            // All account keys live in the GetString148 section, the same one LoadSettings reads
            // them from.
            ini.SetValue(ResourceStrings.GetString148(), key, IsValid(value) ? ResourceStrings.GetString024() + value : string.Empty);
        }
    }
}
