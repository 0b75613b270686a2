/*
 * The settings page's side of an update: RunAsync checks the feed of the stored settings, asks
 * before installing a newer version, downloads it with the Pause and Stop buttons and the progress
 * bar showing, then starts the installer and closes the program. TogglePause and Stop act on the
 * download in progress.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using NorroZo.Core;

namespace NorroZo.App;

internal static class UpdateApply
{
    /// <summary>
    /// Both fields are static so that TogglePause and Stop reach the download that RunAsync
    /// started, and each run resets them.
    /// </summary>
    private static bool _paused;
    private static CancellationTokenSource? _stop;

    public static async Task RunAsync(Button check, Button hold, Button stop, ProgressBar bar, TextBlock text, Window? owner)
    {
        // Keeping the button off stops a second run from replacing _stop while this one is going.
        check.IsEnabled = false;
        text.Text = UiText.Get("UpdChecking");
        // The settings are read from disk each time, so the feed used is the one saved last.
        var offer = await UpdateCheck.CheckAsync(SettingsStore.Load(LinkPaths.Default).UpdateFeed);
        text.Text = UiText.Format(offer.Status, offer.Detail);
        // Only an UpdAvailable offer carries an installer. No offer, or a No answer, ends the run
        // with the button enabled again.
        if (offer.Installer is null || !DeskPrompt.Show(text.Text + UiText.Get("UpdInstallAsk"), ask: true, owner: owner))
        {
            check.IsEnabled = true;
            return;
        }
        _paused = false;
        _stop = new CancellationTokenSource();
        hold.Content = UiText.Get("UpdPause");
        stop.Content = UiText.Get("UpdStop");
        hold.Visibility = stop.Visibility = bar.Visibility = Visibility.Visible;
        // A Progress created on the UI thread posts its reports back to that thread. A null
        // percent means no size was sent, so the bar shows activity instead of a value.
        var progress = new Progress<int?>(percent =>
        {
            bar.IsIndeterminate = percent is null;
            bar.Value = percent ?? 0;
            text.Text = percent is null ? UiText.Get("UpdProgressUnknown") : UiText.Format("UpdProgress", percent);
        });
        string? file;
        try
        {
            file = await UpdateCheck.DownloadAsync(offer.Installer, progress, () => _paused, _stop.Token);
            // A null file means the download was stopped, so the text goes back to showing the
            // version.
            if (file is null) text.Text = UiText.Format("VersionLine", UpdateCheck.Current);
        }
        catch (HttpRequestException e)
        {
            file = null;
            // The status code is shown when the reply had one; otherwise the exception message is
            // shown.
            text.Text = UiText.Format("UpdDownload", e.StatusCode is { } code ? ((int)code).ToString() : e.Message);
        }
        catch (Exception)
        {
            file = null;
            text.Text = UiText.Get("UpdFail");
        }
        finally
        {
            // This runs on every outcome, so the download controls never stay visible after a run.
            hold.Visibility = stop.Visibility = bar.Visibility = Visibility.Collapsed;
            check.IsEnabled = true;
        }
        if (file is null) return;
        text.Text = UiText.Get("UpdInstalling");
        try
        {
            // Shell execute lets the system open the installer according to its file type.
            Process.Start(new ProcessStartInfo(file) { UseShellExecute = true });
        }
        catch (Win32Exception)
        {
            text.Text = UiText.Get("UpdLaunch");
            return;
        }
        // The program closes only after the installer has started; if the start fails it keeps
        // running and shows UpdLaunch.
        Application.Current.Shutdown();
    }

    public static void TogglePause(Button hold)
    {
        // DownloadAsync checks this flag every 200 ms and holds off writing while it is set.
        _paused = !_paused;
        hold.Content = UiText.Get(_paused ? "UpdResume" : "UpdPause");
    }

    public static void Stop() => _stop?.Cancel();
}
