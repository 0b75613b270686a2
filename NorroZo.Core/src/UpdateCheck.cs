/*
 * Checks the update feed named by LinkSettings.UpdateFeed and downloads the installer it offers.
 * The feed is a small JSON object with the newest version and its installer's address, relative to
 * the feed or absolute. CheckAsync answers with the UiText key of the outcome and its value:
 * UpdOffline, UpdOfflineCode with the status code, UpdBad, UpdCurrent with this build's version,
 * or UpdAvailable with the feed's version and the installer's address. DownloadAsync writes the
 * installer to the temp folder, reporting a percent, or null when the size is not sent; it waits
 * while paused() is true and gives null when stopped.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

namespace NorroZo.Core;

public sealed record UpdateFeed(string Version, string Url);
public sealed record UpdateOffer(string Status, string Detail, Uri? Installer = null);

public static class UpdateCheck
{
    private static readonly HttpClient Http = new();

    /// <summary>
    /// This build's version, set once in Directory.Build.props.
    /// </summary>
    public static string Current { get; } = typeof(UpdateCheck).Assembly.GetName().Version!.ToString(3);

    public static async Task<UpdateOffer> CheckAsync(string feedAddress)
    {
        if (!Uri.TryCreate(feedAddress, UriKind.Absolute, out var feedUri)) return new("UpdOffline", "");
        HttpResponseMessage reply;
        try
        {
            reply = await Http.GetAsync(feedUri);
        }
        catch (Exception e) when (e is HttpRequestException or TaskCanceledException)
        {
            return new("UpdOffline", "");
        }
        using (reply)
        {
            if (!reply.IsSuccessStatusCode) return new("UpdOfflineCode", ((int)reply.StatusCode).ToString());
            UpdateFeed feed;
            try
            {
                feed = LinkJson.Read<UpdateFeed>(await reply.Content.ReadAsByteArrayAsync());
            }
            catch (Exception e) when (e is JsonException or InvalidDataException)
            {
                return new("UpdBad", "");
            }
            if (feed.Version is null || !Uri.TryCreate(feedUri, feed.Url, out var installer)) return new("UpdBad", "");
            return Versions.IsNewer(feed.Version, Current)
                ? new("UpdAvailable", feed.Version, installer)
                : new("UpdCurrent", Current);
        }
    }

    public static async Task<string?> DownloadAsync(Uri installer, IProgress<int?> progress, Func<bool> paused, CancellationToken stop)
    {
        var file = Path.Combine(Path.GetTempPath(), Path.GetFileName(installer.LocalPath));
        try
        {
            using var reply = await Http.GetAsync(installer, HttpCompletionOption.ResponseHeadersRead, stop);
            reply.EnsureSuccessStatusCode();
            var size = reply.Content.Headers.ContentLength;
            await using var from = await reply.Content.ReadAsStreamAsync(stop);
            await using var to = File.Create(file);
            var buffer = new byte[81920];
            long done = 0;
            int read;
            while ((read = await from.ReadAsync(buffer, stop)) > 0)
            {
                while (paused()) await Task.Delay(200, stop);
                await to.WriteAsync(buffer.AsMemory(0, read), stop);
                done += read;
                progress.Report(size > 0 ? (int)(done * 100 / size) : null);
            }
            return file;
        }
        catch (OperationCanceledException) when (stop.IsCancellationRequested)
        {
            File.Delete(file);
            return null;
        }
    }
}
