/*
 * Edits a LinkSettings object passed to LoadFrom, which fills every control; the change handlers
 * and Save return while _settings is null. Language, theme and connection mode are written to
 * _settings and saved as soon as they are picked. A size pick is only reported through
 * ScalePicked. The other fields reach _settings only when Save passes its password check and then
 * raises Saved, while Cancel raises Cancelled without touching the object. Each combo with a
 * change handler has its own flag, set while code selects an entry, so loading is not taken as a
 * user choice.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NorroZo.Core;

namespace NorroZo.App
{
    // A left sidebar of five choices and one content panel.
    public partial class SettingsPage : UserControl
    {
        /// <summary>
        /// Set by LoadFrom and changed in place by the handlers and by Save.
        /// </summary>
        private LinkSettings? _settings;
        /// <summary>
        /// True while LoadFrom selects the language entry, so Language_Changed ignores that
        /// selection.
        /// </summary>
        private bool _applyingLanguage;
        /// <summary>
        /// Whether the plain TextBox rather than the PasswordBox is showing, which decides which of
        /// the two holds the current password.
        /// </summary>
        private bool _remoteShown;

        public SettingsPage()
        {
            InitializeComponent();
            // Dispatcher.Invoke runs the refresh on this control's thread, whichever thread raises
            // the event.
            UiText.Current.LanguageChanged += (_, _) =>
                Dispatcher.Invoke(ApplyLanguageChrome);
            ApplyLanguageChrome();
        }

        private void ApplyLanguageChrome()
        {
            UpdateText.Text = UiText.Format("VersionLine", UpdateCheck.Current);
            SettingsTitlePanel.HorizontalAlignment = HorizontalAlignment.Left;
            SettingsHintText.HorizontalAlignment = HorizontalAlignment.Left;
            SettingsActions.HorizontalAlignment = HorizontalAlignment.Right;
            SettingsActions.VerticalAlignment = VerticalAlignment.Bottom;
            RemoteEye.ToolTip = UiText.Get(_remoteShown ? "Hide" : "Show");
            // The alignment UiText gives for the current language is set on each combo and on each
            // of its items.
            var start = UiText.Current.Start;
            foreach (var combo in new[] { LangCombo, ScaleCombo, ThemeCombo, AccessCombo, ModeCombo })
            {
                combo.HorizontalContentAlignment = start;
                foreach (var entry in combo.Items.OfType<ComboBoxItem>())
                    entry.HorizontalContentAlignment = start;
            }
        }

        private void Language_Changed(object sender, SelectionChangedEventArgs e)
        {
            // Skips the selection made by LoadFrom and any pick before settings are loaded.
            if (_applyingLanguage || _settings == null) return;
            if (!(LangCombo.SelectedItem is ComboBoxItem item && item.Tag is string code)) return;
            // Returns only when both the stored setting and the active language already match; if
            // just one matches, it still saves and sets so they agree.
            if (code == _settings.Language && code == UiText.Current.Code) return;
            _settings.Language = code;
            SettingsStore.Save(LinkPaths.Default, _settings);
            UiText.Current.Set(code);
        }

        public event EventHandler? Saved;
        public event EventHandler? Cancelled;

        public void LoadFrom(LinkSettings settings)
        {
            _settings = settings;
            NameBox.Text = settings.DisplayName;
            _remoteShown = false;
            RemoteSecret.Password = settings.PermanentPassword;
            RemoteSecretVisible.Text = settings.PermanentPassword;
            RemoteSecret.Visibility = Visibility.Visible;
            RemoteSecretVisible.Visibility = Visibility.Collapsed;
            RemoteEye.Content = "\uE890";
            RemoteEye.ToolTip = UiText.Get("Show");
            RemoteBox.IsChecked = settings.AllowRemote;
            StartupBox.IsChecked = settings.StartWithWindows;
            _applyingLanguage = true;
            // View selects View only, Files selects Full control, and anything else selects Help;
            // Save_Click applies the reverse map.
            AccessCombo.SelectedIndex = AccessRank.Normalize(settings.Access) switch
            {
                AccessRank.View => 0,
                AccessRank.Files => 2,
                _ => 1
            };
            // Any code other than en or tr selects the first entry.
            LangCombo.SelectedIndex = settings.Language == "en" ? 1 : settings.Language == "tr" ? 2 : 0;
            _applyingLanguage = false;
            SelectScale(settings.UiScale);
            SelectTheme(settings.Theme);
            SelectMode(settings.LinkMode);
            AudioBox.IsChecked = settings.SessionAudio;
            RecordInBox.IsChecked = settings.RecordIncoming;
            RecordOutBox.IsChecked = settings.RecordOutgoing;
            // A blank stored path shows the default folder, and Save then stores that shown path.
            RecordPathBox.Text = string.IsNullOrWhiteSpace(settings.RecordPath)
                ? SessionShots.DefaultFolder() : settings.RecordPath;
            StatusBox.IsChecked = settings.ShowOnlineStatus;
            CameraBox.IsChecked = settings.AllowCamera;
            MicBox.IsChecked = settings.AllowMic;
        }

        private bool _applyingMode;
        private void SelectMode(string mode)
        {
            _applyingMode = true;
            // Any mode other than eco or best shows Balanced.
            ModeCombo.SelectedIndex = mode switch
            {
                "eco" => 0,
                "best" => 2,
                _ => 1
            };
            _applyingMode = false;
        }

        private void Mode_Changed(object sender, SelectionChangedEventArgs e)
        {
            if (_applyingMode || _settings == null) return;
            if (!(ModeCombo.SelectedItem is ComboBoxItem item && item.Tag is string mode)) return;
            _settings.LinkMode = mode;
            _settings.ApplyLinkMode();
            // The setting is saved as soon as it is chosen.
            SettingsStore.Save(LinkPaths.Default, _settings);
        }

        private bool _applyingScale;
        private void SelectScale(double scale)
        {
            _applyingScale = true;
            // Snaps a stored scale to an entry using bounds about halfway between neighbouring
            // tags: 0.9 is above 0.8 and at most 0.92, so 85% is chosen; 1.25 is above 1.22, so
            // 130%.
            ScaleCombo.SelectedIndex = scale <= 0.62 ? 0
                : scale <= 0.8 ? 1
                : scale <= 0.92 ? 2
                : scale <= 1.07 ? 3
                : scale <= 1.22 ? 4
                : 5;
            _applyingScale = false;
        }

        /// <summary>
        /// Carries the parsed scale; this page neither writes it into _settings nor saves it.
        /// </summary>
        public event EventHandler<double>? ScalePicked;
        public event EventHandler? ThemePicked;

        // A new scale is reported at once, without waiting for Save.
        private void Scale_Changed(object sender, SelectionChangedEventArgs e)
        {
            if (_applyingScale || _settings == null) return;
            if (!(ScaleCombo.SelectedItem is ComboBoxItem item)
                || !(item.Tag is string tag)) return;
            // The invariant culture makes "1.15" parse as 1.15 even where the decimal separator is
            // a comma.
            if (!double.TryParse(tag, System.Globalization.NumberStyles.Float,
                               System.Globalization.CultureInfo.InvariantCulture, out var scale)) return;
            // A pick within 0.01 of the stored scale, such as reselecting the current entry, is
            // not reported.
            if (Math.Abs(_settings.UiScale - scale) < 0.01) return;
            ScalePicked?.Invoke(this, scale);
        }

        private bool _applyingTheme;
        private void SelectTheme(string theme)
        {
            _applyingTheme = true;
            // Any normalized name other than the four listed selects the first entry, Default.
            ThemeCombo.SelectedIndex = DeskThemes.Normalize(theme) switch
            {
                "Gold" => 1,
                "Damascus" => 2,
                "Dark" => 3,
                "Light" => 4,
                _ => 0
            };
            _applyingTheme = false;
        }

        // Like the language, the theme is saved and applied at once.
        private void Theme_Changed(object sender, SelectionChangedEventArgs e)
        {
            if (_applyingTheme || _settings == null) return;
            if (!(ThemeCombo.SelectedItem is ComboBoxItem item)
                || !(item.Tag is string tag)) return;
            var theme = DeskThemes.Normalize(tag);
            // The tag is normalized before comparing, so reselecting the current theme saves
            // nothing.
            if (theme == _settings.Theme) return;
            _settings.Theme = theme;
            SettingsStore.Save(LinkPaths.Default, _settings);
            // Applied only after saving, then ThemePicked tells the owner the look has changed.
            DeskThemes.Apply(theme);
            ThemePicked?.Invoke(this, EventArgs.Empty);
        }

        // Shows the password as plain text so it can be read aloud or
        // compared, keeping the stored value untouched either way.
        private void RemoteEye_Click(object sender, RoutedEventArgs e)
        {
            // Copies the text from the showing control into the hidden one before swapping, so
            // edits made in either view carry over.
            if (_remoteShown)
                RemoteSecret.Password = RemoteSecretVisible.Text;
            else
                RemoteSecretVisible.Text = RemoteSecret.Password;
            _remoteShown = !_remoteShown;
            RemoteSecret.Visibility = _remoteShown ? Visibility.Collapsed : Visibility.Visible;
            RemoteSecretVisible.Visibility = _remoteShown ? Visibility.Visible : Visibility.Collapsed;
            RemoteEye.Content = _remoteShown ? "\uED1A" : "\uE890";
            RemoteEye.ToolTip = UiText.Get(_remoteShown ? "Hide" : "Show");
        }

        /// <summary>
        /// Reads whichever control is showing. Trimming means leading or trailing spaces are never
        /// kept.
        /// </summary>
        private string ReadRemotePassword()
            => (_remoteShown ? RemoteSecretVisible.Text : RemoteSecret.Password).Trim();

        private void Save_Click(object sender, RoutedEventArgs e)
        {
            if (_settings == null) return;
            var remote = RemoteBox.IsChecked == true;
            var pwd = ReadRemotePassword();
            // After trimming, a password must be empty or at least 6 characters long, and it
            // cannot be empty while remote access is on. For example, "abc" always fails, but an
            // empty password fails only with remote access on.
            if ((pwd.Length > 0 && pwd.Length < 6) || (remote && pwd.Length < 6))
            {
                DeskPrompt.Show(UiText.Get(remote ? "RemotePwdShort" : "PwdShort"), owner: Window.GetWindow(this));
                return;
            }
            // A blank name falls back to the machine name.
            _settings.DisplayName = string.IsNullOrWhiteSpace(NameBox.Text) ? Environment.MachineName : NameBox.Text.Trim();
            _settings.AllowRemote = remote;
            _settings.PermanentPassword = pwd;
            // Reverse of the LoadFrom map: View only gives View, Full control gives Files, and Help
            // or no selection (-1) gives Control.
            _settings.Access = AccessCombo.SelectedIndex switch { 0 => AccessRank.View, 2 => AccessRank.Files, _ => AccessRank.Control };
            _settings.StartWithWindows = StartupBox.IsChecked == true;
            _settings.SessionAudio = AudioBox.IsChecked == true;
            _settings.RecordIncoming = RecordInBox.IsChecked == true;
            _settings.RecordOutgoing = RecordOutBox.IsChecked == true;
            _settings.RecordPath = RecordPathBox.Text.Trim();
            _settings.ShowOnlineStatus = StatusBox.IsChecked == true;
            _settings.AllowCamera = CameraBox.IsChecked == true;
            _settings.AllowMic = MicBox.IsChecked == true;
            // Reads the mode from the combo and runs ApplyLinkMode again, even though Mode_Changed
            // already did both for a user pick.
            if (ModeCombo.SelectedItem is ComboBoxItem modeItem && modeItem.Tag is string modeTag)
                _settings.LinkMode = modeTag;
            _settings.ApplyLinkMode();
            // This method does not call SettingsStore.Save itself; it only raises Saved.
            Saved?.Invoke(this, EventArgs.Empty);
        }

        private void RecordBrowse_Click(object sender, RoutedEventArgs e)
        {
            // Opens in the typed folder if it exists, otherwise in the default one; a cancelled
            // dialog leaves the box unchanged.
            using var dialog = new System.Windows.Forms.FolderBrowserDialog
            {
                Description = UiText.Get("RecordPath"),
                SelectedPath = Directory.Exists(RecordPathBox.Text) ? RecordPathBox.Text : SessionShots.DefaultFolder(),
                UseDescriptionForTitle = true
            };
            if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK) return;
            RecordPathBox.Text = dialog.SelectedPath;
        }

        private void Cancel_Click(object sender, RoutedEventArgs e) => Cancelled?.Invoke(this, EventArgs.Empty);

        /// <summary>
        /// async void because it is an event handler; UpdateApply is handed the buttons, progress
        /// bar and status text it updates during the check.
        /// </summary>
        private async void CheckUpdate_Click(object sender, RoutedEventArgs e)
        {
            await UpdateApply.RunAsync(UpdateButton, UpdateHold, UpdateStop,
                UpdateProgress, UpdateText, Window.GetWindow(this));
        }

        /// <summary>
        /// Pause and Stop pass straight to UpdateApply; both buttons start collapsed in the markup.
        /// </summary>
        private void UpdateHold_Click(object sender, RoutedEventArgs e) => UpdateApply.TogglePause(UpdateHold);
        private void UpdateStop_Click(object sender, RoutedEventArgs e) => UpdateApply.Stop();
    }
}
