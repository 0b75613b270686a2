/*
 * Tests for UpdateCheck against a small HTTP server on loopback. The constructor finds a free port
 * and starts the listener, and Serve answers in the background until Dispose closes it. Each test
 * sets _feed to the feed body it needs before calling CheckAsync. Requests for any path other than
 * /feed.json get a 1 MB body, which the download tests fetch while Seen records every progress
 * report.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using NorroZo.Core;
using Xunit;

namespace NorroZo.Tests;

/// <summary>
/// Serves an update feed and a 1 MB installer on loopback for each test.
/// </summary>
public sealed class UpdateTests : IDisposable
{
    private readonly HttpListener _server = new();
    private readonly string _root;
    private string _feed = "";

    public UpdateTests()
    {
        // Port 0 lets the system pick a free port, which is read and released so that HttpListener
        // can take it.
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        _root = $"http://127.0.0.1:{((IPEndPoint)probe.LocalEndpoint).Port}/";
        probe.Stop();
        _server.Prefixes.Add(_root);
        _server.Start();
        // Serve runs without being awaited, and its loop ends when Dispose closes the listener.
        _ = Task.Run(Serve);
    }

    private async Task Serve()
    {
        while (_server.IsListening)
        {
            HttpListenerContext context;
            // GetContextAsync throws once the listener is closed, which ends the loop.
            try { context = await _server.GetContextAsync(); }
            catch (Exception) { return; }
            var body = context.Request.Url!.AbsolutePath == "/feed.json"
                ? System.Text.Encoding.UTF8.GetBytes(_feed)
                : new byte[1 << 20];
            // Sending the length gives DownloadAsync a size, so it reports percents instead of
            // null.
            context.Response.ContentLength64 = body.Length;
            try { await context.Response.OutputStream.WriteAsync(body); context.Response.Close(); }
            catch (Exception) { }
        }
    }

    public void Dispose() => _server.Close();

    private sealed class Seen : IProgress<int?>
    {
        public readonly List<int?> Values = new();
        /// <summary>
        /// OnReport lets a test act at the moment a report arrives, for example to stop the
        /// download.
        /// </summary>
        public Action? OnReport;
        public void Report(int? value) { Values.Add(value); OnReport?.Invoke(); }
    }

    [Fact]
    public async Task Newer_version_is_offered_and_downloads_with_progress()
    {
        _feed = "{\"version\":\"99.0\",\"url\":\"setup.cmd\"}";
        var offer = await UpdateCheck.CheckAsync(_root + "feed.json");
        // The relative "setup.cmd" is resolved against the feed address, and 99.0 is newer than
        // the build's version.
        Assert.Equal(("UpdAvailable", "99.0", new Uri(_root + "setup.cmd")), (offer.Status, offer.Detail, offer.Installer));
        var seen = new Seen();
        var file = await UpdateCheck.DownloadAsync(offer.Installer!, seen, () => false, CancellationToken.None);
        Assert.Equal(1 << 20, new FileInfo(file!).Length);
        Assert.Equal(100, seen.Values[^1]);
        // Reads take at most 81,920 bytes, so 1 MB needs at least 13 reports. The first one is at
        // most 81,920 × 100 / 1,048,576 = 7, and the last one is exactly 100.
        Assert.True(seen.Values.Count > 1 && seen.Values[0] < 100);
    }

    [Fact]
    public async Task Equal_or_older_version_is_not_offered()
    {
        foreach (var version in new[] { UpdateCheck.Current, "0.9" })
        {
            _feed = $"{{\"version\":\"{version}\",\"url\":\"setup.cmd\"}}";
            var offer = await UpdateCheck.CheckAsync(_root + "feed.json");
            // Both an equal and an older version give UpdCurrent with the build's own version and
            // no installer.
            Assert.Equal(("UpdCurrent", UpdateCheck.Current, null), (offer.Status, offer.Detail, offer.Installer));
        }
    }

    [Fact]
    public async Task Stop_during_the_download_ends_it()
    {
        using var stop = new CancellationTokenSource();
        var seen = new Seen { OnReport = stop.Cancel };
        // Stop is cancelled during the first report, after the first chunk is written, so the next
        // read or write throws. DownloadAsync then deletes the partial file and returns null.
        var file = await UpdateCheck.DownloadAsync(new Uri(_root + "stopped.cmd"), seen, () => false, stop.Token);
        Assert.Null(file);
        Assert.Single(seen.Values);
        Assert.False(File.Exists(Path.Combine(Path.GetTempPath(), "stopped.cmd")));
    }

    [Fact]
    public async Task Reply_that_is_not_the_feed_is_bad_and_no_feed_is_offline()
    {
        _feed = "<html>not a feed</html>";
        // An HTML page fails to parse as JSON, and a JSON object with no version parses but has a
        // null Version, so both are bad.
        Assert.Equal("UpdBad", (await UpdateCheck.CheckAsync(_root + "feed.json")).Status);
        _feed = "{\"name\":\"x\"}";
        Assert.Equal("UpdBad", (await UpdateCheck.CheckAsync(_root + "feed.json")).Status);
        // An empty address is not an absolute URI, so CheckAsync answers UpdOffline without
        // sending a request.
        Assert.Equal("UpdOffline", (await UpdateCheck.CheckAsync("")).Status);
    }
}
