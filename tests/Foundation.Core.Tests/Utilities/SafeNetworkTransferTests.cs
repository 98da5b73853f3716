/*
 * Tests SafeNetworkTransfer's verified download against an in-process HTTP server on 127.0.0.1.
 * The tests cover hash and size checks, resuming from a ".partial_default" file through a Range
 * request, starting over when a range reply is misaligned or the file has changed, giving up on a
 * 404 with no retry, and the URI guard. LoopbackFileServer counts requests and records the Range
 * headers it honours. Its ETag is the SHA-256 of its current body, so a body that changes mid-test
 * makes a range request tagged with the old ETag fall back to a full reply.
 */
using System.Collections.Concurrent;
using System.Net;
using System.Security.Cryptography;
using Foundation.Core;
using Foundation.Simulators.VersionCheck;
using Xunit;

namespace Foundation.Core.Tests.Utilities
{
    public class SafeNetworkTransferTests
    {
        /// <summary>
        /// The body is random for each run, and its hash is kept as lowercase hex to compare with
        /// the result's Sha256Hex.
        /// </summary>
        private static readonly byte[] Body = RandomNumberGenerator.GetBytes(200_000);
        private static readonly string BodySha256 = Convert.ToHexString(SHA256.HashData(Body)).ToLowerInvariant();

        [Fact]
        public async Task DownloadsVerifiesAndResumesFromLoopback()
        {
            using var dir = new TempDir();
            using var server = new LoopbackFileServer(Body);
            var dest = dir.Combine("dl", "file.bin");

            // The expected hash is passed in upper case, yet the result still reports lower case.
            var result = await SafeNetworkTransfer.DownloadVerifiedAsync(server.Url, dest, BodySha256.ToUpperInvariant(), Body.Length, allowLoopbackHttp: true);

            Assert.Equal(Body, File.ReadAllBytes(dest));
            Assert.Equal(BodySha256, result.Sha256Hex);
            Assert.Equal(Body.Length, result.BytesTransferred);
            Assert.False(result.ResumedFromPartial);

            var resumedDest = dir.Combine("dl", "resumed.bin");
            // The first 50,000 bytes are placed where the download looks for a partial file, so it
            // asks for "bytes=50000-".
            File.WriteAllBytes(resumedDest + ".partial_default", Body[..50_000]);
            var resumed = await SafeNetworkTransfer.DownloadVerifiedAsync(server.Url, resumedDest, BodySha256, Body.Length, allowLoopbackHttp: true);

            Assert.True(resumed.ResumedFromPartial);
            Assert.Contains("bytes=50000-", server.Ranges);
            Assert.Equal(Body, File.ReadAllBytes(resumedDest));
            // After a verified resume the partial file is removed.
            Assert.False(File.Exists(resumedDest + ".partial_default"));

            // A reply that does not start at the offset, and a file that changed after a broken reply, start over
            server.ShiftedRanges = true;
            File.WriteAllBytes(resumedDest + ".partial_default", Body[..50_000]);
            // The server answers with Content-Range starting at 0 instead of 50000, and the
            // download must still yield the whole body.
            await SafeNetworkTransfer.DownloadVerifiedAsync(server.Url, resumedDest, allowLoopbackHttp: true);
            Assert.Equal(Body, File.ReadAllBytes(resumedDest));

            var changed = RandomNumberGenerator.GetBytes(Body.Length);
            (server.ShiftedRanges, server.ChangeTo) = (false, changed);
            await SafeNetworkTransfer.DownloadVerifiedAsync(server.Url, resumedDest, allowLoopbackHttp: true);
            Assert.Equal(changed, File.ReadAllBytes(resumedDest));
        }

        [Fact]
        public async Task WrongHashOrSizeIsRefusedAndNothingIsKept()
        {
            using var dir = new TempDir();
            using var server = new LoopbackFileServer(Body);
            var dest = dir.Combine("file.bin");

            await Assert.ThrowsAsync<InvalidDataException>(() =>
                SafeNetworkTransfer.DownloadVerifiedAsync(server.Url, dest, new string('0', 64), allowLoopbackHttp: true));
            await Assert.ThrowsAsync<InvalidDataException>(() =>
                SafeNetworkTransfer.DownloadVerifiedAsync(server.Url, dest, expectedSizeBytes: Body.Length + 1, allowLoopbackHttp: true));

            // Neither refused download leaves a destination or partial file behind.
            Assert.Empty(Directory.GetFiles(dir.Path));
        }

        [Fact]
        public async Task MissingFileFailsWithoutRetrying()
        {
            using var dir = new TempDir();
            using var server = new LoopbackFileServer(Body);

            var ex = await Assert.ThrowsAsync<HttpRequestException>(() =>
                SafeNetworkTransfer.DownloadVerifiedAsync(new Uri(server.Url, "missing"), dir.Combine("x.bin"), allowLoopbackHttp: true));

            Assert.Equal(HttpStatusCode.NotFound, ex.StatusCode);
            // One request shows the 404 was not retried.
            Assert.Equal(1, server.Requests);
        }

        [Fact]
        public async Task GuardBlocksForbiddenAddressesSchemesAndPlainHttp()
        {
            using var dir = new TempDir();
            var dest = dir.Combine("x.bin");

            await Assert.ThrowsAsync<InvalidOperationException>(() =>
                SafeNetworkTransfer.DownloadVerifiedAsync(new Uri("http://169.254.169.254/latest/meta-data"), dest, requireHttps: false));
            await Assert.ThrowsAsync<InvalidOperationException>(() =>
                SafeNetworkTransfer.DownloadVerifiedAsync(new Uri("http://127.0.0.1:9/file"), dest));
            // A metadata host name, a non-HTTP scheme, IPv6 link-local and an IPv4-mapped
            // link-local address are each rejected by ValidateRequestUri before any request is
            // made.
            foreach (var uri in new[] { "https://metadata.google.internal/x", "ftp://127.0.0.1/x", "https://[fe80::1]/x", "https://[::ffff:169.254.1.1]/x" })
            {
                Assert.Throws<InvalidOperationException>(() => SafeNetworkTransfer.ValidateRequestUri(new Uri(uri)));
            }

            SafeNetworkTransfer.ValidateRequestUri(new Uri("http://localhost/x"), requireHttps: true, allowLoopbackHttp: true);
            Assert.False(File.Exists(dest));
        }

        /// <summary>Serves one byte array over plain HTTP on 127.0.0.1, honouring open-ended Range and If-Range requests.</summary>
        private sealed class LoopbackFileServer : IDisposable
        {
            private readonly LoopbackHttpServer _server;
            /// <summary>
            /// Replaced by ChangeTo after a broken reply, so each request reads it once into a
            /// local.
            /// </summary>
            private byte[] _body;
            private int _requests;

            public LoopbackFileServer(byte[] body)
            {
                _body = body;
                _server = new LoopbackHttpServer(ServeAsync);
                Url = new Uri(_server.BaseUrl + "file.bin");
            }

            public Uri Url { get; }
            public ConcurrentQueue<string> Ranges { get; } = new();
            public int Requests => Volatile.Read(ref _requests);
            /// <summary>When set, ranges are answered from byte 0.</summary>
            public bool ShiftedRanges { get; set; }
            /// <summary>When set, the next whole reply breaks off halfway and the file then changes to this.</summary>
            public byte[] ChangeTo { get; set; }

            /// <summary>
            /// Every request is counted, including those answered with 404.
            /// </summary>
            private async Task ServeAsync(HttpListenerContext context)
            {
                Interlocked.Increment(ref _requests);
                var response = context.Response;
                if (context.Request.Url.AbsolutePath != Url.AbsolutePath)
                {
                    response.StatusCode = 404;
                    return;
                }

                var body = _body;
                // The ETag is computed from the current body on each request, so it changes once
                // the body is swapped.
                var etag = $"\"{Convert.ToHexString(SHA256.HashData(body))}\"";
                response.AddHeader("ETag", etag);
                long start = 0;
                var range = context.Request.Headers["Range"];
                // A range is honoured only with no If-Range or with one equal to the current ETag;
                // otherwise the full body is sent with status 200.
                if (range != null && (context.Request.Headers["If-Range"] ?? etag) == etag)
                {
                    Ranges.Enqueue(range);
                    // For "bytes=50000-" the start is 50000; with ShiftedRanges it is 0, and the
                    // Content-Range then reads "bytes 0-199999/200000".
                    start = ShiftedRanges ? 0 : long.Parse(range["bytes=".Length..].TrimEnd('-'));
                    response.StatusCode = 206;
                    response.AddHeader("Content-Range", $"bytes {start}-{body.Length - 1}/{body.Length}");
                }

                // For a start of 50000 this is 150,000 bytes.
                response.ContentLength64 = body.Length - start;
                // Only replies without a Range header break off, so the retry that follows is
                // served in full.
                if (range == null && ChangeTo != null)
                {
                    await response.OutputStream.WriteAsync(body.AsMemory(0, body.Length / 2));
                    await response.OutputStream.FlushAsync();
                    // The pause lets the client read the first half before the connection is
                    // aborted.
                    await Task.Delay(300);
                    (_body, ChangeTo) = (ChangeTo, null);
                    response.Abort();
                    return;
                }

                // Sends the bytes from the start offset to the end.
                await response.OutputStream.WriteAsync(body.AsMemory((int)start));
            }

            public void Dispose() => _server.Dispose();
        }
    }
}
