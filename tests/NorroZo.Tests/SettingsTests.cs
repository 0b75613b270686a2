/*
 * Tests for LinkSettings and SettingsStore. They cover a save-and-load round trip, the fallback to
 * defaults for a missing or broken file, and the quality and frame rate each link mode picks.
 * Settings are compared through LinkJson.Bytes, so every serialized property takes part in each
 * comparison.
 */
using System;
using System.IO;
using NorroZo.Core;
using Xunit;

namespace NorroZo.Tests;

public class SettingsTests
{
    /// <summary>
    /// Every call gives a path inside a new GUID folder, so tests cannot see each other's files and
    /// Save has to create the folder.
    /// </summary>
    private static string TempFile() => Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "settings.json");

    [Fact]
    public void Saved_settings_load_back_with_every_value()
    {
        var path = TempFile();
        var settings = new LinkSettings
        {
            DisplayName = "Desk", Language = "tr", UiScale = 1.15, Theme = "Gold", LinkMode = "best",
            Access = AccessRank.Files, AllowRemote = true, PermanentPassword = "secret1",
            StartWithWindows = true, SessionAudio = true, RecordIncoming = true, RecordOutgoing = true,
            RecordPath = "/rec", ShowOnlineStatus = true, AllowCamera = true, AllowMic = true,
            UpdateFeed = "http://localhost/feed.json"
        };
        // Running ApplyLinkMode moves Quality and Fps off their defaults to 85 and 30, so the
        // round trip also checks those two values.
        settings.ApplyLinkMode();
        SettingsStore.Save(path, settings);
        // Comparing serialized bytes catches any property that fails to survive the trip to disk
        // and back.
        Assert.Equal(LinkJson.Bytes(settings), LinkJson.Bytes(SettingsStore.Load(path)));
    }

    [Fact]
    public void Missing_or_broken_file_loads_the_defaults()
    {
        var path = TempFile();
        var defaults = LinkJson.Bytes(new LinkSettings());
        // The folder does not exist yet, so the read fails with an IOException and Load returns
        // the defaults.
        Assert.Equal(defaults, LinkJson.Bytes(SettingsStore.Load(path)));
        Directory.CreateDirectory(Path.GetDirectoryName(path)!);
        File.WriteAllText(path, "{ not json");
        // Malformed JSON raises JsonException, which Load catches.
        Assert.Equal(defaults, LinkJson.Bytes(SettingsStore.Load(path)));
        File.WriteAllText(path, "null");
        // A JSON null makes LinkJson.Read throw InvalidDataException, which Load also turns into
        // the defaults.
        Assert.Equal(defaults, LinkJson.Bytes(SettingsStore.Load(path)));
        var fresh = new LinkSettings();
        // The fresh defaults start in Arabic with the GrayDark theme, balanced mode and Control
        // access. Remote access, camera and microphone are off and there is no password.
        Assert.Equal((Environment.MachineName, "ar", 1.0, "GrayDark", "balanced", AccessRank.Control, false, "", false, false),
            (fresh.DisplayName, fresh.Language, fresh.UiScale, fresh.Theme, fresh.LinkMode, fresh.Access,
             fresh.AllowRemote, fresh.PermanentPassword, fresh.AllowCamera, fresh.AllowMic));
    }

    [Fact]
    public void Link_mode_sets_quality_and_frame_rate()
    {
        (int, int) For(string mode)
        {
            var settings = new LinkSettings { LinkMode = mode };
            settings.ApplyLinkMode();
            return (settings.Quality, settings.Fps);
        }
        var balanced = For("balanced");
        // "balanced" gives 60 and 24, the same values a new LinkSettings starts with.
        Assert.Equal(balanced, (new LinkSettings().Quality, new LinkSettings().Fps));
        // An unknown mode falls to the default branch and gets the balanced values.
        Assert.Equal(balanced, For("turbo"));
        // eco gives 40 and 15, both below balanced, and best gives 85 and 30, both above.
        Assert.True(For("eco").Item1 < balanced.Item1 && For("eco").Item2 < balanced.Item2);
        Assert.True(For("best").Item1 > balanced.Item1 && For("best").Item2 > balanced.Item2);
    }
}
