/*
 * Provides cross-process exclusive locking through a JSON lockfile that records the holder's PID,
 * process start time, host name and lease expiry. TryAcquire first asks IsLockedByLiveProcess
 * whether the current file still belongs to a running, unexpired holder. If it does not,
 * TryAcquire removes the stale file and creates a new one with FileMode.CreateNew, so only one
 * creator can win. The returned handle keeps the written envelope, RefreshHeartbeat extends the
 * lease, and Dispose deletes the file; Acquire is the throwing form of TryAcquire.
 */
using System.Diagnostics;
using System.Text;
using System.Text.Json;

namespace Foundation.Core;

public sealed class PidSafeLockfile : IDisposable
{
    /// <summary>
    /// Shared by every read and write, so files written indented are read back with
    /// case-insensitive property matching.
    /// </summary>
    private static readonly JsonSerializerOptions JsonOptions = new()
    {
        WriteIndented = true,
        PropertyNameCaseInsensitive = true
    };

    /// <summary>
    /// Set by Dispose; after that, RefreshHeartbeat does nothing and a second Dispose does not
    /// delete again.
    /// </summary>
    private bool _disposed;

    private PidSafeLockfile(string lockFilePath, PidSafeLockEnvelope envelope)
    {
        LockFilePath = lockFilePath;
        Envelope = envelope;
    }

    public string LockFilePath { get; }
    public PidSafeLockEnvelope Envelope { get; private set; }

    public static PidSafeLockfile Acquire(string lockFilePath, string appId, string operation, TimeSpan? leaseDuration = null)
    {
        // activeHolder can be null here, for example when the file could not be parsed after
        // losing a creation race, so the message may show empty values.
        if (!TryAcquire(lockFilePath, appId, operation, out var lockHandle, out var activeHolder, leaseDuration) || lockHandle == null)
        {
            throw new IOException(
                $"Lockfile '{lockFilePath}' is actively held by live process '{activeHolder?.AppId}' (PID {activeHolder?.Pid}, operation '{activeHolder?.Operation}').");
        }

        return lockHandle;
    }

    public static bool TryAcquire(
        string lockFilePath,
        string appId,
        string operation,
        out PidSafeLockfile? lockHandle,
        out PidSafeLockEnvelope? activeHolder,
        TimeSpan? leaseDuration = null)
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(lockFilePath);
        ArgumentException.ThrowIfNullOrWhiteSpace(appId);

        // The absolute path is what gets stored in LockFilePath. The folder is created first so
        // that creating the file below cannot fail on a missing directory.
        var fullPath = Path.GetFullPath(lockFilePath);
        var directory = Path.GetDirectoryName(fullPath);
        if (!string.IsNullOrEmpty(directory))
        {
            Directory.CreateDirectory(directory);
        }

        if (IsLockedByLiveProcess(fullPath, out activeHolder))
        {
            lockHandle = null;
            return false;
        }

        // Reaching this point means there is no live holder: the file is absent, unparsable,
        // expired, or left by an exited or reused PID. A failed delete is ignored; CreateNew then
        // fails, and the method reports failure.
        if (File.Exists(fullPath))
        {
            try
            {
                File.Delete(fullPath);
            }
            catch
            {
            }
        }

        // All timestamps are UTC with milliseconds, and the lease defaults to 15 minutes: a lock
        // taken at 12:00:00.000 expires at 12:15:00.000.
        var now = DateTime.UtcNow;
        var envelope = new PidSafeLockEnvelope
        {
            SchemaVersion = 1,
            AppId = appId,
            Pid = Environment.ProcessId,
            ProcessStartTimeUtc = GetCurrentProcessStartTimeUtcString(),
            HostName = Environment.MachineName,
            Operation = string.IsNullOrWhiteSpace(operation) ? "exclusive-lock" : operation,
            AcquiredAtUtc = now.ToString("yyyy-MM-ddTHH:mm:ss.fffZ"),
            HeartbeatAtUtc = now.ToString("yyyy-MM-ddTHH:mm:ss.fffZ"),
            ExpiresAtUtc = now.Add(leaseDuration ?? TimeSpan.FromMinutes(15)).ToString("yyyy-MM-ddTHH:mm:ss.fffZ")
        };

        try
        {
            // CreateNew throws IOException if another process created the file after the delete
            // above, which makes this the single step that decides the winner.
            using var stream = new FileStream(fullPath, FileMode.CreateNew, FileAccess.Write, FileShare.None);
            JsonSerializer.Serialize(stream, envelope, JsonOptions);
        }
        catch (IOException)
        {
            // Re-reads the file only to report the winner in activeHolder; the boolean result is
            // not needed.
            IsLockedByLiveProcess(fullPath, out activeHolder);
            lockHandle = null;
            return false;
        }

        activeHolder = envelope;
        lockHandle = new PidSafeLockfile(fullPath, envelope);
        return true;
    }

    /// <summary>
    /// Other processes treat the lock as stale once ExpiresAtUtc passes, so a holder that keeps
    /// working past the lease must call this before it runs out.
    /// </summary>
    public void RefreshHeartbeat(TimeSpan? leaseDuration = null)
    {
        if (_disposed)
        {
            return;
        }

        var now = DateTime.UtcNow;
        // The with expression builds a new envelope, copying every field except the heartbeat and
        // expiry.
        Envelope = Envelope with
        {
            HeartbeatAtUtc = now.ToString("yyyy-MM-ddTHH:mm:ss.fffZ"),
            ExpiresAtUtc = now.Add(leaseDuration ?? TimeSpan.FromMinutes(15)).ToString("yyyy-MM-ddTHH:mm:ss.fffZ")
        };

        WriteEnvelopeAtomically(LockFilePath, Envelope);
    }

    /// <summary>
    /// Checks in order: a missing file, an unparsable envelope or PID ≤ 0 means free; an expired
    /// lease means free; another host means held; on this host, an exited or absent process or a
    /// start-time mismatch means free; otherwise held.
    /// </summary>
    public static bool IsLockedByLiveProcess(string lockFilePath, out PidSafeLockEnvelope? envelope)
    {
        envelope = null;
        if (string.IsNullOrWhiteSpace(lockFilePath) || !File.Exists(lockFilePath))
        {
            return false;
        }

        try
        {
            var text = File.ReadAllText(lockFilePath, Encoding.UTF8);
            envelope = JsonSerializer.Deserialize<PidSafeLockEnvelope>(text, JsonOptions);
            if (envelope == null || envelope.Pid <= 0)
            {
                return false;
            }

            // An unparsable expiry skips this check. A lease that has passed frees the lock even
            // while the process still runs.
            if (DateTimeOffset.TryParse(envelope.ExpiresAtUtc, out var expiresAt) && expiresAt < DateTimeOffset.UtcNow)
            {
                return false;
            }

            // A process on another machine cannot be inspected, so the lock counts as held until
            // its lease expires.
            if (!string.Equals(envelope.HostName, Environment.MachineName, StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }

            // Throws ArgumentException when no process has this PID, and that is handled below as
            // not locked.
            using var process = Process.GetProcessById(envelope.Pid);
            if (process.HasExited)
            {
                return false;
            }

            if (DateTimeOffset.TryParse(envelope.ProcessStartTimeUtc, out var expectedStart))
            {
                var actualStart = process.StartTime.ToUniversalTime();
                // Guards against PID reuse. A recorded start of 10:00:00.500 against an actual
                // start of 10:00:03.000 differs by 2.5 s, so the lock is treated as free.
                if (Math.Abs((actualStart - expectedStart.UtcDateTime).TotalSeconds) > 2)
                {
                    return false;
                }
            }

            return true;
        }
        catch (ArgumentException)
        {
            return false;
        }
        catch (Exception ex) when ((ex is IOException and not FileNotFoundException and not DirectoryNotFoundException)
            || ex is UnauthorizedAccessException
            || ex is System.ComponentModel.Win32Exception)
        {
            // Sharing violations, denied access, or being unable to read another process's start
            // time are all treated as held.
            return true;
        }
        catch
        {
            // Any other failure, such as malformed JSON, counts as free, so TryAcquire deletes
            // that file.
            return false;
        }
    }

    public static string GetCurrentProcessStartTimeUtcString()
    {
        try
        {
            using var process = Process.GetCurrentProcess();
            return process.StartTime.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ss.fffZ");
        }
        catch
        {
            // Falls back to the current time when the start time cannot be read.
            return DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ss.fffZ");
        }
    }

    private static void WriteEnvelopeAtomically(string path, PidSafeLockEnvelope envelope)
    {
        // The temp file sits beside the target, so the lockfile is replaced by a move rather than
        // rewritten in place.
        var tempPath = $"{path}.{Guid.NewGuid():N}.tmp";
        try
        {
            var json = JsonSerializer.Serialize(envelope, JsonOptions);
            File.WriteAllText(tempPath, json, new UTF8Encoding(encoderShouldEmitUTF8Identifier: false));
            File.Move(tempPath, path, overwrite: true);
        }
        finally
        {
            // The temp file only remains if writing or moving failed.
            if (File.Exists(tempPath))
            {
                try
                {
                    File.Delete(tempPath);
                }
                catch
                {
                }
            }
        }
    }

    /// <summary>
    /// Safe to call more than once. A failed delete is swallowed, which leaves the file for other
    /// processes to judge stale by PID or lease.
    /// </summary>
    public void Dispose()
    {
        if (_disposed)
        {
            return;
        }

        _disposed = true;
        try
        {
            if (File.Exists(LockFilePath))
            {
                File.Delete(LockFilePath);
            }
        }
        catch
        {
        }
    }
}
