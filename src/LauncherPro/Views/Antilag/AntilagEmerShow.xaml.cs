/*
 * A WPF dialog that loads settings from an INI file under the app's base directory into check
 * boxes and combo boxes, lets the user change them, and writes them back when saved. The
 * constructor loads the settings and then the icon. The Loaded handler centres the window on the
 * main window and translates the control texts. Each check box keeps its value in a string field,
 * set from the INI at load and replaced by its Click handler. SaveAndClose writes those fields and
 * the combo texts back, skipping any that are blank. A check box whose key is blank is disabled,
 * so its field stays blank and its key is not rewritten.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using App.Licensing;
using Resources;

namespace LauncherPro.Views.Antilag;

public partial class AntilagEmerShow : Window
{
    /// <summary>
    /// Each value field holds either the raw string read from the INI or the
    /// GetString056/GetString010 pair produced by GetCheckBoxValue. A blank field means the key was
    /// missing, and WriteIfSet skips it on save.
    /// </summary>
    private string _firstValue;
    private string _modeValue;
    /// <summary>
    /// Only used to choose the initial combo selection. On save, ModeCombo.Text is written instead.
    /// </summary>
    private string _modeSelection;
    private string _secondValue;
    private string _thirdValue;
    private string _fourthValue;
    private string _fifthValue;
    private string _sixthValue;
    private string _seventhValue;

    /// <summary>
    /// Read once in LoadSettings and used only by BindFontSelections. SaveAndClose writes the
    /// combos' current text, not these fields.
    /// </summary>
    private string _fontOne;
    private string _fontTwo;
    private string _fontThree;
    private string _fontFour;
    private string _fontFive;
    private string _sizeOne;
    private string _sizeTwo;
    private string _sizeThree;
    private string _sizeFour;
    private string _sizeFive;

    private string _eighthValue;

    /// <summary>
    /// Recomputed on each access, and LoadSettings and SaveAndClose each open a new IniFile on it,
    /// so a save writes to whatever path the app state holds at that moment.
    /// </summary>
    private string ConfigPath => Path.Combine(AppState.BaseDirectory, ResourceStrings.GetString065());

    public AntilagEmerShow()
    {
        // Must come first, because LoadSettings fills and binds the named controls that
        // InitializeComponent creates.
        InitializeComponent();
        LoadSettings();
        LoadIcon();
    }

    private void OnWindowLoaded(object sender, RoutedEventArgs e)
    {
        // Done on Loaded rather than in the constructor because ActualWidth and ActualHeight are
        // zero before layout. Centring before that would offset the window by half its size.
        PositionAtCenter();
        TranslateControls();
    }

    private void LoadIcon()
    {
        // A missing icon file, or one that fails to load, leaves the default icon; any exception
        // is swallowed.
        try
        {
            if (File.Exists(AppState.IconPath))
            {
                Icon = BitmapFrame.Create(new Uri(AppState.IconPath, UriKind.Absolute));
            }
        }
        catch
        {
        }
    }

    private void PositionAtCenter()
    {
        var owner = Application.Current.MainWindow;
        // Example: owner Left 100 and Width 800 with ActualWidth 400 gives Left = 100 + (800 -
        // 400) / 2 = 300.
        Left = owner.Left + (owner.Width - ActualWidth) / 2;
        Top = owner.Top + (owner.Height - ActualHeight) / 2;
    }

    private void TranslateControls()
    {
        VisualTreeUtil.TranslateControls(this, LocalizedStrings.AntilagEmerShowTexts);
    }

    private void LoadSettings()
    {
        // Order matters here: PopulateModes must run before BindComboBoxByValue, and
        // PopulateFontsAndSizes before BindFontSelections, because binding searches the items
        // already in the list.
        var ini = new IniFile(ConfigPath);

        _firstValue = ini.GetValue(ResourceStrings.GetString066(), ResourceStrings.GetString067());
        BindCheckBox(FirstCheck, _firstValue);

        _modeValue = ini.GetValue(ResourceStrings.GetString054(), ResourceStrings.GetString068());
        _modeSelection = ini.GetValue(ResourceStrings.GetString054(), ResourceStrings.GetString069());
        _secondValue = ini.GetValue(ResourceStrings.GetString054(), ResourceStrings.GetString070());
        _thirdValue = ini.GetValue(ResourceStrings.GetString054(), ResourceStrings.GetString071());

        PopulateModes();
        // The mode combo is enabled only when the stored value equals GetString056. A blank or
        // unlisted selection falls back to GetString072. If the mode key is missing, only the
        // check box is disabled and no selection is made.
        if (IsFilled(_modeValue))
        {
            ModeCheck.IsChecked = _modeValue == ResourceStrings.GetString056();
            ModeCombo.IsEnabled = _modeValue == ResourceStrings.GetString056();
            BindComboBoxByValue(ModeCombo, IsFilled(_modeSelection) ? _modeSelection : ResourceStrings.GetString072());
        }
        else
        {
            ModeCheck.IsEnabled = false;
        }
        BindCheckBox(SecondCheck, _secondValue);
        BindCheckBox(ThirdCheck, _thirdValue);

        _fourthValue = ini.GetValue(ResourceStrings.GetString073(), ResourceStrings.GetString074());
        _fifthValue = ini.GetValue(ResourceStrings.GetString073(), ResourceStrings.GetString075());
        BindCheckBox(FourthCheck, _fourthValue);
        BindCheckBox(FifthCheck, _fifthValue);

        PopulateFontsAndSizes();

        // All seven font and size keys, plus the sixth and seventh flags, share the GetString076
        // section.
        _sixthValue = ini.GetValue(ResourceStrings.GetString076(), ResourceStrings.GetString077());
        _seventhValue = ini.GetValue(ResourceStrings.GetString076(), ResourceStrings.GetString078());
        _fontOne = ini.GetValue(ResourceStrings.GetString076(), ResourceStrings.GetString079());
        _fontTwo = ini.GetValue(ResourceStrings.GetString076(), ResourceStrings.GetString080());
        _fontThree = ini.GetValue(ResourceStrings.GetString076(), ResourceStrings.GetString081());
        _fontFour = ini.GetValue(ResourceStrings.GetString076(), ResourceStrings.GetString082());
        _fontFive = ini.GetValue(ResourceStrings.GetString076(), ResourceStrings.GetString083());
        _sizeOne = ini.GetValue(ResourceStrings.GetString076(), ResourceStrings.GetString084());
        _sizeTwo = ini.GetValue(ResourceStrings.GetString076(), ResourceStrings.GetString085());
        _sizeThree = ini.GetValue(ResourceStrings.GetString076(), ResourceStrings.GetString086());
        _sizeFour = ini.GetValue(ResourceStrings.GetString076(), ResourceStrings.GetString087());
        _sizeFive = ini.GetValue(ResourceStrings.GetString076(), ResourceStrings.GetString088());

        // When the key is present, the font pickers are enabled unless the stored value equals
        // GetString010(). When the key is missing, the pickers are bound but disabled, and
        // SixthCheck is disabled like every check box whose key is missing.
        if (IsFilled(_sixthValue))
        {
            SixthCheck.IsChecked = _sixthValue == ResourceStrings.GetString056();
            BindFontSelections();
            if (_sixthValue == ResourceStrings.GetString010())
            {
                SetFontControlsEnabled(false);
            }
        }
        else
        {
            SixthCheck.IsEnabled = false;
            BindFontSelections();
            SetFontControlsEnabled(false);
        }

        BindCheckBox(SeventhCheck, _seventhValue);
        _eighthValue = ini.GetValue(ResourceStrings.GetString089(), ResourceStrings.GetString090());
        BindCheckBox(EighthCheck, _eighthValue);
    }

    private void SaveAndClose(object sender, RoutedEventArgs e)
    {
        var ini = new IniFile(ConfigPath);

        // Fields that are blank are not written, so keys missing at load stay missing. The combos
        // are written from their displayed text.
        WriteIfSet(ini, ResourceStrings.GetString066(), ResourceStrings.GetString067(), _firstValue);
        WriteIfSet(ini, ResourceStrings.GetString054(), ResourceStrings.GetString068(), _modeValue);
        // Written from the combo's text even while the combo is disabled, so the shown selection
        // is saved whatever the check box state.
        WriteIfSet(ini, ResourceStrings.GetString054(), ResourceStrings.GetString069(), ModeCombo.Text);
        WriteIfSet(ini, ResourceStrings.GetString054(), ResourceStrings.GetString070(), _secondValue);
        WriteIfSet(ini, ResourceStrings.GetString054(), ResourceStrings.GetString071(), _thirdValue);
        WriteIfSet(ini, ResourceStrings.GetString073(), ResourceStrings.GetString074(), _fourthValue);
        WriteIfSet(ini, ResourceStrings.GetString073(), ResourceStrings.GetString075(), _fifthValue);
        WriteIfSet(ini, ResourceStrings.GetString076(), ResourceStrings.GetString077(), _sixthValue);
        WriteIfSet(ini, ResourceStrings.GetString076(), ResourceStrings.GetString078(), _seventhValue);
        // Font names go through the ComboBox overload of WriteIfSet, which wraps the text between
        // GetString108 and GetString109, unlike the sizes below.
        WriteIfSet(ini, ResourceStrings.GetString076(), ResourceStrings.GetString079(), FontComboOne);
        WriteIfSet(ini, ResourceStrings.GetString076(), ResourceStrings.GetString080(), FontComboTwo);
        WriteIfSet(ini, ResourceStrings.GetString076(), ResourceStrings.GetString081(), FontComboThree);
        WriteIfSet(ini, ResourceStrings.GetString076(), ResourceStrings.GetString082(), FontComboFour);
        WriteIfSet(ini, ResourceStrings.GetString076(), ResourceStrings.GetString083(), FontComboFive);
        // Sizes use WriteComboValue, which adds the same GetString024 prefix that plain values
        // get.
        WriteComboValue(ini, ResourceStrings.GetString076(), ResourceStrings.GetString084(), SizeComboOne);
        WriteComboValue(ini, ResourceStrings.GetString076(), ResourceStrings.GetString085(), SizeComboTwo);
        WriteComboValue(ini, ResourceStrings.GetString076(), ResourceStrings.GetString086(), SizeComboThree);
        WriteComboValue(ini, ResourceStrings.GetString076(), ResourceStrings.GetString087(), SizeComboFour);
        WriteComboValue(ini, ResourceStrings.GetString076(), ResourceStrings.GetString088(), SizeComboFive);
        WriteIfSet(ini, ResourceStrings.GetString089(), ResourceStrings.GetString090(), _eighthValue);

        // Runs only after every write has finished, so the window stays open if a write throws.
        Close();
    }

    private void FirstCheck_Click(object sender, RoutedEventArgs e)
    {
        _firstValue = GetCheckBoxValue(FirstCheck);
    }

    private void ModeCheck_Click(object sender, RoutedEventArgs e)
    {
        _modeValue = GetCheckBoxValue(ModeCheck);
        // Keeps the combo's enabled state in step with the box, matching the rule LoadSettings
        // applies at startup.
        ModeCombo.IsEnabled = ModeCheck.IsChecked == true;
    }

    private void SecondCheck_Click(object sender, RoutedEventArgs e)
    {
        _secondValue = GetCheckBoxValue(SecondCheck);
    }

    private void ThirdCheck_Click(object sender, RoutedEventArgs e)
    {
        _thirdValue = GetCheckBoxValue(ThirdCheck);
    }

    private void FourthCheck_Click(object sender, RoutedEventArgs e)
    {
        _fourthValue = GetCheckBoxValue(FourthCheck);
    }

    private void FifthCheck_Click(object sender, RoutedEventArgs e)
    {
        _fifthValue = GetCheckBoxValue(FifthCheck);
    }

    private void SixthCheck_Click(object sender, RoutedEventArgs e)
    {
        _sixthValue = GetCheckBoxValue(SixthCheck);
        // Enabling follows the checked state here, while LoadSettings disables the pickers only
        // when the stored value equals GetString010.
        SetFontControlsEnabled(SixthCheck.IsChecked == true);
    }

    private void SeventhCheck_Click(object sender, RoutedEventArgs e)
    {
        _seventhValue = GetCheckBoxValue(SeventhCheck);
    }

    private void EighthCheck_Click(object sender, RoutedEventArgs e)
    {
        _eighthValue = GetCheckBoxValue(EighthCheck);
    }

    private void TitleBar_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
        try
        {
            // Restricted to the left button because DragMove throws otherwise. The empty catch
            // also covers a release that happens mid-call.
            if (e.ChangedButton == MouseButton.Left)
            {
                DragMove();
            }
        }
        catch
        {
        }
    }

    private void CloseWindow_Click(object sender, RoutedEventArgs e) => Close();

    private void LinkLabel_MouseDown(object sender, MouseButtonEventArgs e)
    {
        try
        {
            // UseShellExecute = true lets the shell open the target with its default handler. Any
            // failure is ignored.
            System.Diagnostics.Process.Start(
                new System.Diagnostics.ProcessStartInfo(ResourceStrings.GetString034()) { UseShellExecute = true });
        }
        catch
        {
        }
    }

    private void PopulateModes()
    {
        // The array order sets the item indexes. GetString072, placed last, is also the fallback
        // in BindComboBoxByValue, so removing it leaves an unmatched mode with no selection.
        var modes = new[]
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
            ResourceStrings.GetString072(),
        };

        foreach (var mode in modes)
        {
            ModeCombo.Items.Add(mode);
        }
    }

    private void PopulateFontsAndSizes()
    {
        var fontBoxes = new[] { FontComboOne, FontComboTwo, FontComboThree, FontComboFour, FontComboFive };
        var sizeBoxes = new[] { SizeComboOne, SizeComboTwo, SizeComboThree, SizeComboFour, SizeComboFive };

        // Every installed family is added to all five font boxes in the same order, so the five
        // lists are identical.
        foreach (var family in Fonts.SystemFontFamilies)
        {
            foreach (var box in fontBoxes)
            {
                box.Items.Add(family.Source);
            }
        }

        // This gives 16 entries per size box, for 10 through 25, each formatted through
        // GetString106. FontSizeIndexOfString depends on this range and order.
        for (int size = 10; size < 26; size++)
        {
            foreach (var box in sizeBoxes)
            {
                box.Items.Add(string.Format(ResourceStrings.GetString106(), size));
            }
        }
    }

    private void BindFontSelections()
    {
        BindComboBoxExact(FontComboOne, _fontOne);
        BindComboBoxExact(FontComboTwo, _fontTwo);
        BindComboBoxExact(FontComboThree, _fontThree);
        BindComboBoxExact(FontComboFour, _fontFour);
        BindComboBoxExact(FontComboFive, _fontFive);
        // Sizes are selected by index rather than text, so the size lists must be filled in
        // ascending order starting at 10.
        SizeComboOne.SelectedIndex = FontSizeIndexOfString(_sizeOne);
        SizeComboTwo.SelectedIndex = FontSizeIndexOfString(_sizeTwo);
        SizeComboThree.SelectedIndex = FontSizeIndexOfString(_sizeThree);
        SizeComboFour.SelectedIndex = FontSizeIndexOfString(_sizeFour);
        SizeComboFive.SelectedIndex = FontSizeIndexOfString(_sizeFive);
    }

    private void SetFontControlsEnabled(bool enabled)
    {
        FontComboOne.IsEnabled = enabled;
        FontComboTwo.IsEnabled = enabled;
        FontComboThree.IsEnabled = enabled;
        FontComboFour.IsEnabled = enabled;
        FontComboFive.IsEnabled = enabled;
        SizeComboOne.IsEnabled = enabled;
        SizeComboTwo.IsEnabled = enabled;
        SizeComboThree.IsEnabled = enabled;
        SizeComboFour.IsEnabled = enabled;
        SizeComboFive.IsEnabled = enabled;
    }

    private static void BindComboBoxExact(ComboBox comboBox, string value)
    {
        // The first pass looks for a case-insensitive match on the stored name. Otherwise the
        // GetString107 item is chosen. If neither exists, the selection is left as it was.
        for (int i = 0; i < comboBox.Items.Count; i++)
        {
            if (string.Equals(comboBox.Items[i].ToString(), value, StringComparison.OrdinalIgnoreCase))
            {
                comboBox.SelectedIndex = i;
                return;
            }
        }

        for (int i = 0; i < comboBox.Items.Count; i++)
        {
            if (string.Equals(
                    comboBox.Items[i].ToString(),
                    ResourceStrings.GetString107(),
                    StringComparison.OrdinalIgnoreCase))
            {
                comboBox.SelectedIndex = i;
                return;
            }
        }
    }

    private static void BindComboBoxByValue(ComboBox comboBox, string value)
    {
        // Same two-pass scheme as BindComboBoxExact, but it sets SelectedItem and falls back to
        // GetString072.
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

    private static void BindCheckBox(CheckBox checkBox, string value)
    {
        if (IsFilled(value))
        {
            // Only an exact, case-sensitive match with GetString056 checks the box. Any other
            // non-blank value leaves it unchecked but enabled.
            checkBox.IsChecked = value == ResourceStrings.GetString056();
        }
        else
        {
            checkBox.IsEnabled = false;
        }
    }

    /// <summary>
    /// Null, empty and whitespace-only strings all count as missing.
    /// </summary>
    private static bool IsFilled(string value) => !string.IsNullOrWhiteSpace(value);

    private static string GetCheckBoxValue(CheckBox checkBox) =>
        checkBox.IsChecked == true ? ResourceStrings.GetString056() : ResourceStrings.GetString010();

    /// <summary>
    /// Turns a stored size into an index in the size lists, which hold 10 through 25 in steps of
    /// one, so index = size - 10: "14" gives 4 and "25" gives 15. Text that does not parse gives
    /// defaultIndex 5, the entry for 10 + 5 = 15. A number outside 10..25 gives -1, no selection,
    /// so the stored size is left as it is on save.
    /// </summary>
    private static int FontSizeIndexOfString(string value, int defaultIndex = 5)
    {
        // Null input also fails TryParse and returns defaultIndex. For example, "9" parses but is
        // out of range, so it gives -1, while "20" gives 10.
        if (!int.TryParse(value, out int size))
        {
            return defaultIndex;
        }

        return size >= 10 && size <= 25 ? size - 10 : -1;
    }

    private static void WriteIfSet(IniFile ini, string section, string key, string value)
    {
        if (IsFilled(value))
        {
            // The key receives GetString024 followed by the value, not the bare field contents.
            ini.SetValue(section, key, ResourceStrings.GetString024() + value);
        }
    }

    private static void WriteIfSet(IniFile ini, string section, string key, ComboBox comboBox)
    {
        // A combo with no selection has empty Text, so its key is not rewritten.
        if (IsFilled(comboBox.Text))
        {
            ini.SetValue(section, key, ResourceStrings.GetString108() + comboBox.Text + ResourceStrings.GetString109());
        }
    }

    private static void WriteComboValue(IniFile ini, string section, string key, ComboBox comboBox)
    {
        if (IsFilled(comboBox.Text))
        {
            ini.SetValue(section, key, ResourceStrings.GetString024() + comboBox.Text);
        }
    }
}
