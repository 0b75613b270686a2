/*
 * Holds what the settings page edits and where it lives on disk. A new LinkSettings carries what a
 * new user starts with; ApplyLinkMode turns the connection mode into the picture quality and frame
 * rate a session asks for (the two values of QualityMessage). SettingsStore writes the settings as
 * JSON with LinkJson.Options and reads them back, giving the defaults when the file is missing or
 * unreadable.
 */
using System;
using System.IO;
using System.Text.Json;

namespace NorroZo.Core;

public sealed class LinkSettings
{
    public string DisplayName { get; set; } = Environment.MachineName;
    public string Language { get; set; } = "ar";
    public double UiScale { get; set; } = 1.0;
    public string Theme { get; set; } = "GrayDark";
    public string LinkMode { get; set; } = "balanced";
    public int Quality { get; set; } = 60;
    public int Fps { get; set; } = 24;
    public int Access { get; set; } = AccessRank.Control;
    public bool AllowRemote { get; set; }
    public string PermanentPassword { get; set; } = "";
    public bool StartWithWindows { get; set; }
    public bool SessionAudio { get; set; }
    public bool RecordIncoming { get; set; }
    public bool RecordOutgoing { get; set; }
    /// <summary>
    /// Blank means SessionShots.DefaultFolder().
    /// </summary>
    public string RecordPath { get; set; } = "";
    public bool ShowOnlineStatus { get; set; }
    /// <summary>
    /// Camera and microphone stay off until the user allows them.
    /// </summary>
    public bool AllowCamera { get; set; }
    public bool AllowMic { get; set; }
    /// <summary>
    /// Address of the update feed that UpdateCheck reads; empty means none.
    /// </summary>
    public string UpdateFeed { get; set; } = "";

    /// <summary>
    /// eco asks for less, best for more, and any other mode for the balanced values.
    /// </summary>
    public void ApplyLinkMode() => (Quality, Fps) = LinkMode switch
    {
        "eco" => (40, 15),
        "best" => (85, 30),
        _ => (60, 24)
    };
}

public static class SettingsStore
{
    public static LinkSettings Load(string path)
    {
        try
        {
            return LinkJson.Read<LinkSettings>(File.ReadAllBytes(path));
        }
        catch (Exception e) when (e is IOException or UnauthorizedAccessException or JsonException or InvalidDataException)
        {
            return new LinkSettings();
        }
    }

    public static void Save(string path, LinkSettings settings)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(path)!);
        File.WriteAllBytes(path, LinkJson.Bytes(settings));
    }
}

public static class LinkPaths
{
    public static string Default { get; } = Path.Combine(
        Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "NorroZo", "settings.json");
}

public static class SessionShots
{
    public static string DefaultFolder() =>
        Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyVideos), "NorroZo");
}
