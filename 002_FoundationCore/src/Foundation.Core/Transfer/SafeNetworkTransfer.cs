/*
 * Downloads an HTTP(S) resource into a temporary partial file, retries transient failures with
 * jittered backoff, resumes with Range requests, then hashes the result and renames it over the
 * destination. DownloadFileAsync drives the loop. On each attempt it measures the partial file,
 * SendWithValidatedRedirectsAsync issues the GET and follows redirects by hand, re-checking every
 * hop with ValidateRequestUri, and StreamToPartialFileAsync writes the body under per-read stall
 * timeouts and optional throttling. When no custom handler is given, ConnectWithSsrfGuardAsync
 * resolves the host and refuses any address that IsBlockedSsrfAddress flags before a socket opens.
 * The partial file is moved into place only after ComputeHashesAsync and the size and hash checks
 * pass; a failed check deletes it.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Threading;
using System.Threading.Tasks;

namespace Foundation.Core;

/// <summary>
/// Verified, resumable HTTP(S) downloads with SSRF protection.
/// </summary>
public static class SafeNetworkTransfer
{
    /// <summary>
    /// Compared against in IsBlockedSsrfAddress alongside IPv6 link-local addresses; it is parsed
    /// once and shared by all calls.
    /// </summary>
    private static readonly IPAddress AwsMetadataIpv6 = IPAddress.Parse("fd00:ec2::254");

    /// <summary>
    /// Asserts sufficient disk space with safety margin before writing or downloading data.
    /// </summary>
    public static void AssertSufficientDiskSpace(string destinationFilePath, long expectedPayloadBytes, long reserveBytes = 512L * 1024 * 1024)
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(destinationFilePath);
        
        // GetFullPath runs first so a relative path resolves against the current directory and
        // still yields a root, e.g. "data/x.bin" gives "/" on Unix.
        string? root = Path.GetPathRoot(Path.GetFullPath(destinationFilePath));
        if (string.IsNullOrWhiteSpace(root))
        {
            return; // Cannot determine drive root; fallback to defensive fs write checks
        }

        DriveInfo d = new DriveInfo(root);
        // A drive that is not ready is skipped silently rather than reported.
        if (!d.IsReady)
        {
            return;
        }

        // Verification buffer threshold: 20% of net payload + absolute constant reserve limit
        long safeThreshold = (long)Math.Ceiling(Math.Max(0L, expectedPayloadBytes) * 1.20) + Math.Max(0L, reserveBytes);
        // Negative inputs clamp to zero. Example: a 1,000,000,000-byte payload with the default
        // 536,870,912-byte reserve needs 1,200,000,000 + 536,870,912 = 1,736,870,912 bytes free.
        if (d.AvailableFreeSpace < safeThreshold)
        {
            throw new IOException($"Insufficient disk space on '{root}': {d.AvailableFreeSpace:N0} bytes free, require {safeThreshold:N0} bytes.");
        }
    }

    /// <summary>
    /// Securely downloads file with streaming, atomic rename, SHA-1/SHA-256 verification, and Range HTTP resume.
    /// </summary>
    public static Task<SafeTransferResult> DownloadVerifiedAsync(
        Uri sourceUri,
        string destinationFilePath,
        string? expectedSha256Hex = null,
        long? expectedSizeBytes = null,
        bool requireHttps = true,
        bool allowLoopbackHttp = false,
        Action<long, long?>? onProgress = null,
        HttpMessageHandler? customHandler = null,
        CancellationToken cancellationToken = default)
    {
        // Maps the flat parameters onto SafeTransferOptions. Every other option keeps its default,
        // including JobId, MaxRetries and ExpectedSha1Hex.
        return DownloadFileAsync(
            sourceUri,
            destinationFilePath,
            new SafeTransferOptions
            {
                ExpectedSha256Hex = expectedSha256Hex,
                ExpectedSizeBytes = expectedSizeBytes,
                RequireHttps = requireHttps,
                AllowLoopbackHttpForTesting = allowLoopbackHttp,
                OnBytesProgress = onProgress
            },
            customHandler,
            cancellationToken);
    }

    /// <summary>
    /// Securely downloads file with advanced options and customized exponential backoff with full randomized jitter.
    /// </summary>
    public static async Task<SafeTransferResult> DownloadFileAsync(
        Uri sourceUri,
        string destinationFilePath,
        SafeTransferOptions? options = null,
        HttpMessageHandler? customHandler = null,
        CancellationToken cancellationToken = default)
    {
        ArgumentNullException.ThrowIfNull(sourceUri);
        ArgumentException.ThrowIfNullOrWhiteSpace(destinationFilePath);

        SafeTransferOptions opts = options ?? new SafeTransferOptions();

        // 1. Initial URI policy checks
        ValidateRequestUri(sourceUri, requireHttps: opts.RequireHttps, allowLoopbackHttp: opts.AllowLoopbackHttpForTesting);

        // The destination folder must exist before the partial file can be created next to it.
        string fullDest = Path.GetFullPath(destinationFilePath);
        string? directory = Path.GetDirectoryName(fullDest);
        if (!string.IsNullOrEmpty(directory))
        {
            Directory.CreateDirectory(directory);
        }

        // Defensive disk verification
        if (opts.ExpectedSizeBytes.HasValue)
        {
            // This early check uses the caller's expected size; a second check after the headers
            // arrive uses the length the server reports.
            AssertSufficientDiskSpace(fullDest, opts.ExpectedSizeBytes.Value, opts.MinFreeSpaceReserveBytes);
        }

        string safeJobId = SanitizeJobId(opts.JobId);
        // The partial name depends on the destination and the sanitized job id. A rerun with the
        // same id finds the leftover file and resumes it, while different ids keep separate files;
        // e.g. "/tmp/a.zip" with no JobId gives "/tmp/a.zip.partial_default".
        string partialPath = $"{fullDest}.partial_{safeJobId}";
        bool resumed = false;
        // Limits the immediate restart after a 416 to one; a later 416 falls through to the normal
        // status handling.
        bool retried416 = false;
        // Counts only backoff retries, not the 416 restart, and is reported back in the result.
        int attempt = 0;
        // Starts null, so the first request has no If-Range; later attempts reuse the validator
        // from the last successful reply.
        RangeConditionHeaderValue? ifRange = null;

        // Long-lived HttpClient to maintain connection pool across retries
        using HttpClient client = CreateHttpClient(opts.ConnectTimeout, customHandler);

        // Exits through break once a body has been fully streamed, or by an exception that is
        // non-transient, comes from cancellation, or arrives after MaxRetries retries.
        while (true)
        {
            cancellationToken.ThrowIfCancellationRequested();

            try
            {
                // The offset is re-read on every pass, so bytes written by a failed attempt are
                // kept and requested from there.
                long existingOffset = File.Exists(partialPath) ? new FileInfo(partialPath).Length : 0L;

                using HttpResponseMessage response = await SendWithValidatedRedirectsAsync(client, sourceUri, existingOffset, ifRange, opts, cancellationToken).ConfigureAwait(false);

                // Handle RequestedRangeNotSatisfiable (416) by deleting corrupt partial and retrying from zero
                if (response.StatusCode == HttpStatusCode.RequestedRangeNotSatisfiable && existingOffset > 0L)
                {
                    // Deletion is best-effort. If it fails, the next pass still sees the old
                    // length and asks for the same range.
                    try
                    {
                        if (File.Exists(partialPath))
                        {
                            File.Delete(partialPath);
                        }
                    }
                    catch
                    {
                        // ignore delete errors
                    }

                    resumed = false;
                    // A 416 after the one free restart is not 429 or 5xx, so
                    // EnsureSuccessStatusCode throws and IsTransient lets it go through normal
                    // backoff.
                    if (!retried416)
                    {
                        retried416 = true;
                        continue; // retry from byte 0 once
                    }
                }

                // Transient status codes and Retry-After mapping
                if (response.StatusCode == HttpStatusCode.TooManyRequests || (int)response.StatusCode >= 500)
                {
                    // Carries the Retry-After delta in Data so the catch block's backoff can
                    // honour it; a Retry-After given as a date leaves Delta null.
                    HttpRequestException ex = new HttpRequestException($"Transient HTTP {(int)response.StatusCode}", null, response.StatusCode);
                    ex.Data["RetryAfter"] = response.Headers.RetryAfter?.Delta;
                    throw ex;
                }

                // Any other non-2xx reply throws here, including a 3xx that
                // SendWithValidatedRedirectsAsync returned because it had no Location.
                response.EnsureSuccessStatusCode();

                // A resume reply must start where the partial file ends; else restart from byte 0
                if (response.StatusCode == HttpStatusCode.PartialContent && response.Content.Headers.ContentRange?.From != existingOffset)
                {
                    // A missing Content-Range also fails this comparison. The thrown IOException
                    // counts as transient, so the next attempt finds no partial file and starts at
                    // byte 0.
                    File.Delete(partialPath);
                    throw new IOException($"Resume reply does not start at byte {existingOffset}.");
                }

                // Later resumes ask for the rest of this same file only (If-Range); a changed file comes back whole
                ifRange = response.Headers.ETag is { IsWeak: false } etag ? new RangeConditionHeaderValue(etag)
                    : response.Content.Headers.LastModified is DateTimeOffset modified ? new RangeConditionHeaderValue(modified) : null;

                // Only a 206 to a real range request appends. A 200, for example when If-Range no
                // longer matches, carries the whole body and overwrites the partial. The validator
                // captured just above belongs to this reply, so a later If-Range refers to the
                // bytes already on disk.
                bool appendResponse = response.StatusCode == HttpStatusCode.PartialContent && existingOffset > 0L;
                if (appendResponse)
                {
                    // Once set, this stays true for later attempts; only the 416 path clears it.
                    resumed = true; // resume bit active
                }
                else
                {
                    existingOffset = 0L; // full body start
                }

                // A 206's Content-Length covers only the remaining bytes, so the offset is added:
                // offset 4,000 plus length 6,000 gives 10,000. Without a length, the caller's
                // expected size is used, which may be null.
                long? totalLength = response.Content.Headers.ContentLength.HasValue
                    ? response.Content.Headers.ContentLength.Value + existingOffset
                    : opts.ExpectedSizeBytes;

                if (totalLength.HasValue)
                {
                    // Checks against the full file length, including bytes already in the partial
                    // file.
                    AssertSufficientDiskSpace(fullDest, totalLength.Value, opts.MinFreeSpaceReserveBytes);
                }

                await StreamToPartialFileAsync(response, partialPath, appendResponse, existingOffset, totalLength, opts, cancellationToken).ConfigureAwait(false);
                break;
            }
            catch (Exception ex) when (attempt < opts.MaxRetries && IsTransient(ex, cancellationToken))
            {
                // When the filter is false, the exception propagates and the partial file usually
                // stays on disk, so a later call with the same JobId can resume it.
                attempt++;
                // Exceptions that never set RetryAfter yield null here, which selects exponential
                // backoff.
                TimeSpan delay = ComputeBackoffWithFullJitter(attempt, ex.Data["RetryAfter"] as TimeSpan?);
                await Task.Delay(delay, cancellationToken).ConfigureAwait(false);
            }
        }

        // Calculate Hashes
        var (sha256Hex, sha1Hex, actualSize) = await ComputeHashesAsync(partialPath, cancellationToken).ConfigureAwait(false);

        // Checks run in order: size, then SHA-256, then SHA-1. Each deletes the partial file and
        // throws on mismatch, and a null expectation skips its check. Only after all three pass is
        // the partial file moved over the destination, replacing any existing file.
        VerifyExpectedSize(partialPath, fullDest, opts.ExpectedSizeBytes, actualSize);
        VerifyExpectedHash(partialPath, fullDest, "SHA-256", opts.ExpectedSha256Hex, sha256Hex);
        VerifyExpectedHash(partialPath, fullDest, "SHA-1", opts.ExpectedSha1Hex, sha1Hex);

        // Atomic rename commit
        File.Move(partialPath, fullDest, true);

        // attempt equals the number of backoff retries taken, so it is 0 for a first-try success.
        return new SafeTransferResult(fullDest, actualSize, sha256Hex, sha1Hex, attempt, resumed);
    }

    // --- HELPERS AND SSRF GUARDS ---

    private static void VerifyExpectedSize(string partialPath, string fullDest, long? expectedSizeBytes, long actualSizeBytes)
    {
        // Deletion is best-effort, so the size error is reported even when the file cannot be
        // removed.
        if (expectedSizeBytes.HasValue && actualSizeBytes != expectedSizeBytes.Value)
        {
            try { File.Delete(partialPath); } catch { }
            throw new InvalidDataException($"Size verification failed for '{fullDest}': expected {expectedSizeBytes.Value} bytes, got {actualSizeBytes} bytes.");
        }
    }

    private static void VerifyExpectedHash(string partialPath, string fullDest, string alg, string? expected, string actual)
    {
        // The expected value is trimmed and compared ignoring case because ComputeHashesAsync
        // emits lowercase hex, so " AB12 " matches "ab12".
        if (!string.IsNullOrWhiteSpace(expected) &&
            !string.Equals(actual, expected.Trim(), StringComparison.OrdinalIgnoreCase))
        {
            try { File.Delete(partialPath); } catch { }
            throw new InvalidDataException($"{alg} verification failed for '{fullDest}': expected {expected}, got {actual}.");
        }
    }

    private static async Task StreamToPartialFileAsync(
        HttpResponseMessage response,
        string partialPath,
        bool appendToExisting,
        long initialBytes,
        long? totalBytes,
        SafeTransferOptions opts,
        CancellationToken cancellationToken)
    {
        // Create truncates a stale partial file when the server sent a full body instead of the
        // requested range.
        FileMode mode = appendToExisting ? FileMode.Append : FileMode.Create;
        await using Stream netStream = await response.Content.ReadAsStreamAsync(cancellationToken).ConfigureAwait(false);
        // FileShare.None keeps other writers and readers out while bytes are being appended.
        await using FileStream fileStream = new FileStream(partialPath, mode, FileAccess.Write, FileShare.None, 65536, useAsync: true);

        byte[] buffer = new byte[65536];
        // Starting from the resumed offset makes progress and throttling report positions within
        // the whole file, not this response alone.
        long totalWritten = initialBytes;

        // Rolling 1-second window counters for adaptive throttle
        Stopwatch windowClock = Stopwatch.StartNew();
        long windowBytes = 0L;

        while (true)
        {
            // Each read gets a fresh linked source, so ReadStallTimeout bounds a single read, not
            // the whole transfer. A stall surfaces as OperationCanceledException, which
            // IsTransient retries while the caller's token is not cancelled.
            using var readCts = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);
            readCts.CancelAfter(opts.ReadStallTimeout);

            int read = await netStream.ReadAsync(buffer, readCts.Token).ConfigureAwait(false);
            if (read <= 0)
            {
                break;
            }

            // The write uses only the caller's token; the stall timer applies to network reads
            // alone.
            await fileStream.WriteAsync(buffer.AsMemory(0, read), cancellationToken).ConfigureAwait(false);
            totalWritten += read;
            windowBytes += read;

            // Invoked synchronously after every chunk on the downloading flow, with a total that
            // may be null.
            opts.OnBytesProgress?.Invoke(totalWritten, totalBytes);

            // Adaptive rolling 1-second window bandwidth limiting
            if (opts.MaxBytesPerSecond > 0L)
            {
                // Example: with a limit of 1,000,000 B/s and 500,000 bytes after 0.2 s, the
                // expected time is 0.5 s, so the loop sleeps 300 ms. No single sleep exceeds 1,000
                // ms.
                double expectedSeconds = (double)windowBytes / opts.MaxBytesPerSecond;
                double elapsedSeconds = windowClock.Elapsed.TotalSeconds;

                if (expectedSeconds > elapsedSeconds)
                {
                    double delayTargetMs = (expectedSeconds - elapsedSeconds) * 1000.0;
                    if (delayTargetMs > 5.0) // avoid trivial sub-5ms sleeps
                    {
                        int sleepMs = (int)Math.Min(1000.0, delayTargetMs);
                        await Task.Delay(sleepMs, cancellationToken).ConfigureAwait(false);
                    }
                }

                // The window resets once at least a second has passed, sleep time included, so the
                // limit is enforced per roughly one-second slice.
                if (windowClock.ElapsedMilliseconds >= 1000L)
                {
                    windowClock.Restart();
                    windowBytes = 0L;
                }
            }
        }

        // The flush, and the disposal that follows, complete the file before ComputeHashesAsync
        // reopens it for reading.
        await fileStream.FlushAsync(cancellationToken).ConfigureAwait(false);
    }

    private static async Task<(string sha256, string sha1, long length)> ComputeHashesAsync(string filePath, CancellationToken cancellationToken)
    {
        using IncrementalHash sha256 = IncrementalHash.CreateHash(HashAlgorithmName.SHA256);
        using IncrementalHash sha1 = IncrementalHash.CreateHash(HashAlgorithmName.SHA1);

        // Reads the whole partial file, including bytes from earlier attempts, so the hashes and
        // length describe the assembled file.
        await using FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read, 65536, useAsync: true);
        byte[] buffer = new byte[65536];
        long total = 0L;

        while (true)
        {
            int read = await fs.ReadAsync(buffer, cancellationToken).ConfigureAwait(false);
            if (read <= 0)
            {
                break;
            }

            // Both digests are fed from the same buffer, so the file is read only once.
            sha256.AppendData(buffer, 0, read);
            sha1.AppendData(buffer, 0, read);
            total += read;
        }

        return (
            Convert.ToHexString(sha256.GetHashAndReset()).ToLowerInvariant(),
            Convert.ToHexString(sha1.GetHashAndReset()).ToLowerInvariant(),
            total);
    }

    private static string SanitizeJobId(string? jobId)
    {
        // Example: " a/b:c " becomes "a_b_c", while "." or ".." trims to empty and falls back to
        // "default".
        if (string.IsNullOrWhiteSpace(jobId))
        {
            return "default";
        }

        char[] invalid = Path.GetInvalidFileNameChars();
        char[] chars = jobId.Trim().ToCharArray();
        for (int i = 0; i < chars.Length; i++)
        {
            char c = chars[i];
            // ':' and both slashes are replaced explicitly, since GetInvalidFileNameChars on Unix
            // lists only '/' and '\0'.
            if (c == ':' || c == '/' || c == '\\' || Array.IndexOf(invalid, c) >= 0)
            {
                chars[i] = '_';
            }
        }

        string safe = new string(chars).Trim('.');
        return string.IsNullOrWhiteSpace(safe) ? "default" : safe;
    }

    private static bool IsTransient(Exception ex, CancellationToken ct)
    {
        // A cancelled caller token is never retried, so cancellation propagates at once.
        if (ct.IsCancellationRequested)
        {
            return false;
        }

        // Only the listed client errors fail fast. Others such as 408, 416, 429 and 5xx carry a
        // status but still count as transient.
        if (ex is HttpRequestException hx && hx.StatusCode.HasValue)
        {
            HttpStatusCode code = hx.StatusCode.Value;
            // These client error status codes are non-transient and fail fast
            if (code is HttpStatusCode.BadRequest or HttpStatusCode.Unauthorized or HttpStatusCode.Forbidden
                     or HttpStatusCode.NotFound or HttpStatusCode.Gone or HttpStatusCode.UnprocessableEntity)
            {
                return false;
            }
        }

        // By this point an OperationCanceledException comes from the header or stall timers, not
        // the caller. The InvalidOperationException thrown by SSRF and redirect guards is not
        // listed, so those failures are never retried.
        return ex is HttpRequestException || ex is IOException || ex is OperationCanceledException;
    }

    private static TimeSpan ComputeBackoffWithFullJitter(int attempt, TimeSpan? retryAfter)
    {
        // A positive server delay wins, capped at 15 s (30 s becomes 15 s); a zero or negative
        // value falls through to exponential backoff.
        if (retryAfter.HasValue && retryAfter.Value > TimeSpan.Zero)
        {
            return retryAfter.Value <= TimeSpan.FromSeconds(15) ? retryAfter.Value : TimeSpan.FromSeconds(15);
        }

        // Exponential backoff capped at 4 seconds max
        double capMs = Math.Min(4000.0, 250.0 * Math.Pow(2.0, attempt));
        // Full jitter uniform distribution in [0.0, 1.0) multiplier to avoid Thundering Herd synchronization
        double randomizedMs = Random.Shared.NextDouble() * capMs;
        // The cap is 500 ms for attempt 1, 1,000 for 2, 2,000 for 3 and 4,000 from 4 on. The delay
        // is uniform below the cap with a 50 ms floor.
        return TimeSpan.FromMilliseconds(Math.Max(50.0, randomizedMs));
    }

    /// <summary>
    /// Guard against SSRF, cloud metadata, and non-HTTP(S) scheme exploits.
    /// </summary>
    public static void ValidateRequestUri(Uri requestUri, bool requireHttps = false, bool allowLoopbackHttp = false)
    {
        ArgumentNullException.ThrowIfNull(requestUri);

        // A relative URI has no scheme or host to check, so it is rejected before either is read.
        if (!requestUri.IsAbsoluteUri)
        {
            throw new InvalidOperationException($"Blocked relative URI '{requestUri}'. Only absolute HTTP/HTTPS URIs are allowed.");
        }

        string scheme = requestUri.Scheme;
        bool isHttps = string.Equals(scheme, Uri.UriSchemeHttps, StringComparison.OrdinalIgnoreCase);
        bool isHttp = string.Equals(scheme, Uri.UriSchemeHttp, StringComparison.OrdinalIgnoreCase);

        if (!isHttps && !isHttp)
        {
            throw new InvalidOperationException($"Blocked unsafe URI scheme '{scheme}'. Only HTTP/HTTPS allowed.");
        }

        // Uri.Host keeps the brackets around IPv6 literals; stripping them lets IPAddress.TryParse
        // recognise the address.
        string rawHost = requestUri.Host.Trim().Trim('[', ']');
        if (string.IsNullOrWhiteSpace(rawHost))
        {
            throw new InvalidOperationException("Blocked URI with empty host.");
        }

        // Block typical cloud metadata DNS aliases
        if (rawHost.Equals("metadata.google.internal", StringComparison.OrdinalIgnoreCase) ||
            rawHost.Equals("metadata.goog", StringComparison.OrdinalIgnoreCase) ||
            rawHost.EndsWith(".metadata.google.internal", StringComparison.OrdinalIgnoreCase))
        {
            throw new InvalidOperationException($"Blocked cloud metadata SSRF host '{requestUri.Host}'.");
        }

        // Block literal link-local / cloud metadata IPs
        if (IPAddress.TryParse(rawHost, out IPAddress? address) && IsBlockedSsrfAddress(address))
        {
            throw new InvalidOperationException($"Blocked link-local or cloud metadata SSRF host '{requestUri.Host}'.");
        }

        if (requireHttps && !isHttps)
        {
            bool isLoopbackTest = allowLoopbackHttp && (string.Equals(rawHost, "localhost", StringComparison.OrdinalIgnoreCase) ||
                (address != null && IPAddress.IsLoopback(address)));
            if (!isLoopbackTest)
            {
                throw new InvalidOperationException($"Blocked non-HTTPS URI '{requestUri}'. Only https:// is allowed.");
            }
        }
    }

    /// <summary>
    /// Checks if an IP address is an SSRF cloud metadata or link-local address.
    /// </summary>
    public static bool IsBlockedSsrfAddress(IPAddress address)
    {
        ArgumentNullException.ThrowIfNull(address);

        IPAddress target = address.IsIPv4MappedToIPv6 ? address.MapToIPv4() : address;

        if (target.AddressFamily == AddressFamily.InterNetwork)
        {
            byte[] b = target.GetAddressBytes();
            return b[0] == 169 && b[1] == 254; // 169.254.0.0/16 Link-Local
        }

        if (target.AddressFamily == AddressFamily.InterNetworkV6)
        {
            // IsIPv6LinkLocal covers fe80::/10; the one extra address matched is the static field.
            return target.IsIPv6LinkLocal || target.Equals(AwsMetadataIpv6);
        }

        return false;
    }

    private static HttpClient CreateHttpClient(TimeSpan connectTimeout, HttpMessageHandler? customHandler)
    {
        // A caller's handler stays owned by the caller and receives none of the settings below,
        // including the connect-time address check. The infinite client timeout leaves timing to
        // the header and stall token sources.
        if (customHandler != null)
        {
            return new HttpClient(customHandler, disposeHandler: false) { Timeout = Timeout.InfiniteTimeSpan };
        }

        // Auto-redirect is off so every 3xx reaches SendWithValidatedRedirectsAsync for
        // validation. Decompression is off so the bytes counted and hashed are the body as sent.
        var handler = new SocketsHttpHandler
        {
            ConnectTimeout = connectTimeout,
            AllowAutoRedirect = false,
            AutomaticDecompression = DecompressionMethods.None,
            SslOptions = new System.Net.Security.SslClientAuthenticationOptions
            {
                EnabledSslProtocols = System.Security.Authentication.SslProtocols.Tls12 |
                                      System.Security.Authentication.SslProtocols.Tls13
            },
            ConnectCallback = ConnectWithSsrfGuardAsync
        };

        var client = new HttpClient(handler, disposeHandler: true) { Timeout = Timeout.InfiniteTimeSpan };
        return client;
    }

    private static async ValueTask<Stream> ConnectWithSsrfGuardAsync(SocketsHttpConnectionContext context, CancellationToken cancellationToken)
    {
        // Brackets are stripped so an IPv6 literal endpoint parses instead of going to DNS.
        string host = context.DnsEndPoint.Host.Trim().Trim('[', ']');

        IPAddress[] addresses;
        if (IPAddress.TryParse(host, out IPAddress? literal))
        {
            addresses = new[] { literal };
        }
        else
        {
            addresses = await Dns.GetHostAddressesAsync(host, cancellationToken).ConfigureAwait(false);
            if (addresses.Length == 0)
            {
                throw new IOException($"DNS resolution returned no addresses for '{host}'.");
            }
        }

        // One blocked address refuses the whole connection, even when other resolved addresses are
        // allowed.
        foreach (IPAddress ip in addresses)
        {
            if (IsBlockedSsrfAddress(ip))
            {
                throw new InvalidOperationException($"Blocked SSRF connection to resolved address '{ip}' for host '{host}'.");
            }
        }

        // The socket connects to the addresses already checked rather than resolving the name
        // again, so a second lookup cannot substitute another address.
        var socket = new Socket(SocketType.Stream, ProtocolType.Tcp) { NoDelay = true };
        try
        {
            // Always connect to the explicitly validated pinned IP list
            await socket.ConnectAsync(addresses, context.DnsEndPoint.Port, cancellationToken).ConfigureAwait(false);
            return new NetworkStream(socket, ownsSocket: true);
        }
        catch
        {
            // On failure the socket is disposed here; on success the NetworkStream owns it.
            socket.Dispose();
            throw;
        }
    }

    private static async Task<HttpResponseMessage> SendWithValidatedRedirectsAsync(
        HttpClient client,
        Uri initialUri,
        long existingOffset,
        RangeConditionHeaderValue? ifRange,
        SafeTransferOptions opts,
        CancellationToken cancellationToken)
    {
        Uri currentUri = initialUri;
        // A negative setting allows no redirects, and anything above 20 is held to 20.
        int maxRedirects = Math.Clamp(opts.MaxRedirects, 0, 20);
        int redirectCount = 0;

        while (true)
        {
            // The current URI is checked at the top of every pass, including the initial one.
            ValidateRequestUri(currentUri, requireHttps: opts.RequireHttps, allowLoopbackHttp: opts.AllowLoopbackHttpForTesting);

            using var request = new HttpRequestMessage(HttpMethod.Get, currentUri);
            // Sends "bytes=offset-"; If-Range goes only with a range, and a null validator leaves
            // a plain range request.
            if (existingOffset > 0L)
            {
                request.Headers.Range = new RangeHeaderValue(existingOffset, null);
                request.Headers.IfRange = ifRange;
            }

            // Implements headers-arrival timeout bounds distinct from streaming stalls
            TimeSpan headerTimeout = opts.ResponseHeadersTimeout ?? opts.ReadStallTimeout;
            // The timer bounds only the wait for response headers. A zero or infinite value adds
            // no limit beyond the caller's token.
            using var headerCts = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);
            if (headerTimeout > TimeSpan.Zero && headerTimeout != Timeout.InfiniteTimeSpan)
            {
                headerCts.CancelAfter(headerTimeout);
            }

            HttpResponseMessage response = await client.SendAsync(
                request,
                HttpCompletionOption.ResponseHeadersRead,
                headerCts.Token).ConfigureAwait(false);

            int code = (int)response.StatusCode;
            // Every redirect hop is re-sent as a GET with the same Range headers, and a relative
            // Location resolves against the current URI. A 3xx without Location is returned
            // unchanged.
            if (code is 301 or 302 or 303 or 307 or 308)
            {
                Uri? location = response.Headers.Location;
                if (location != null)
                {
                    Uri next = location.IsAbsoluteUri ? location : new Uri(currentUri, location);
                    response.Dispose();

                    // With MaxRedirects 3, the fourth redirect throws, and
                    // InvalidOperationException is never retried.
                    redirectCount++;
                    if (redirectCount > maxRedirects)
                    {
                        throw new InvalidOperationException($"Blocked transfer: exceeded maximum redirect limit ({maxRedirects}).");
                    }

                    // Strictly re-validate every redirect hop target prior to initiation
                    ValidateRequestUri(next, requireHttps: opts.RequireHttps, allowLoopbackHttp: opts.AllowLoopbackHttpForTesting);
                    currentUri = next;
                    continue;
                }
            }

            // The caller owns and disposes the returned response.
            return response;
        }
    }
}
