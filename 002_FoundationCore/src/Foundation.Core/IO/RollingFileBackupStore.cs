/*
 * Keeps rolling, timestamped snapshot copies of individual files in one backup directory and
 * writes files by a temp-file-then-rename step. Every write path (CreateBackup and both
 * WriteAtomicallyWithBackup forms) funnels through CreateBackupFromBytes, which names the
 * snapshot, writes it and prunes that file's older snapshots down to MaxBackups. ListBackups and
 * pruning share the same prefix/suffix matching and newest-first ordering, so "newest" means the
 * same thing everywhere. The sequence counter is static, so every store instance in the process
 * draws from one counter.
 */
namespace Foundation.Core;

using System.IO;
using System.Security.Cryptography;
using System.Text;

/// <summary>Snapshot outcome when committing a new target file with a rolling pre-image copy first.</summary>
public sealed record RollingBackupCommitResult(
    string TargetFilePath,
    string? BackupFilePath,
    string Sha256Hex,
    long SizeBytes,
    int RetainedBackupCount);

/// <summary>
/// Timestamped local snapshots of a single file path, retaining at most <see cref="MaxBackups"/> files.
/// </summary>
public sealed class RollingFileBackupStore
{
    /// <summary>Default maximum snapshots retained per logical backup directory.</summary>
    public const int DefaultMaxBackups = 10;

    /// <summary>
    /// Shared by all instances and bumped with Interlocked, so concurrent backups in the process
    /// never reuse a value before it wraps at 10,000.
    /// </summary>
    private static long _sequenceCounter;

    /// <summary>Directory that holds the snapshots.</summary>
    public string BackupDirectory { get; }

    /// <summary>Maximum snapshot count after prune (minimum 1).</summary>
    public int MaxBackups { get; }

    /// <summary>Creates a store bound to an explicit backup root (e.g. <c>AppEnvironment.BackupDirectory</c>).</summary>
    public RollingFileBackupStore(string backupDirectory, int maxBackups = DefaultMaxBackups)
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(backupDirectory);
        BackupDirectory = Path.GetFullPath(backupDirectory);
        // Zero or negative limits become 1, so pruning always leaves the newest snapshot.
        MaxBackups = Math.Max(1, maxBackups);
        Directory.CreateDirectory(BackupDirectory);
    }

    /// <summary>
    /// Copies an existing file into the backup directory before destructive operations. Returns <c>null</c> when the
    /// source does not exist (nothing to preserve yet).
    /// </summary>
    public RollingBackupEntry? CreateBackup(string sourceFilePath, string? label = null)
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(sourceFilePath);
        var fullSource = Path.GetFullPath(sourceFilePath);
        if (!File.Exists(fullSource))
        {
            return null;
        }

        // The whole file is read into memory before the snapshot is written.
        var bytes = File.ReadAllBytes(fullSource);
        return CreateBackupFromBytes(fullSource, bytes, label);
    }

    /// <summary>
    /// Writes UTF-8 text atomically with a snapshot of the previous content (when present) and prunes old snapshots.
    /// </summary>
    public RollingBackupCommitResult WriteAtomicallyWithBackup(string targetFilePath, string utf8Content, string? label = null)
    {
        ArgumentNullException.ThrowIfNull(utf8Content);
        // No BOM is emitted, so the stored bytes and the reported hash and size cover exactly the
        // encoded text.
        var payload = new UTF8Encoding(encoderShouldEmitUTF8Identifier: false).GetBytes(utf8Content);
        return WriteAtomicallyWithBackup(targetFilePath, payload, label);
    }

    /// <summary>
    /// Writes binary content atomically with a snapshot of the previous normal target (when present).
    /// </summary>
    public RollingBackupCommitResult WriteAtomicallyWithBackup(
        string targetFilePath,
        ReadOnlySpan<byte> content,
        string? label = null)
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(targetFilePath);
        var fullTarget = Path.GetFullPath(targetFilePath);
        var directory = Path.GetDirectoryName(fullTarget);
        if (!string.IsNullOrEmpty(directory))
        {
            Directory.CreateDirectory(directory);
        }

        string? backupPath = null;
        // The snapshot and the sibling copy are taken before the target is overwritten, so a
        // failed write still leaves the previous content recoverable.
        if (File.Exists(fullTarget))
        {
            var previous = File.ReadAllBytes(fullTarget);
            var snapshot = CreateBackupFromBytes(fullTarget, previous, label);
            backupPath = snapshot?.FilePath;

            // Also keep a sibling .bak copy of the previous content
            WriteBytesAtomically(fullTarget + ".bak", previous);
        }

        WriteBytesAtomically(fullTarget, content);

        // The hash is taken from the in-memory content, not re-read from disk.
        var hash = Convert.ToHexString(SHA256.HashData(content)).ToLowerInvariant();
        // Counted after CreateBackupFromBytes has pruned, so the value is at most MaxBackups. It
        // also lists and hashes every retained snapshot.
        var retained = ListBackups(fullTarget).Count;
        return new RollingBackupCommitResult(fullTarget, backupPath, hash, content.Length, retained);
    }

    /// <summary>
    /// Async variant of <see cref="WriteAtomicallyWithBackup(string, ReadOnlySpan{byte}, string?)"/> that does not block
    /// the calling thread during I/O.
    /// </summary>
    public async Task<RollingBackupCommitResult> WriteAtomicallyWithBackupAsync(
        string targetFilePath,
        byte[] content,
        string? label = null,
        CancellationToken cancellationToken = default)
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(targetFilePath);
        ArgumentNullException.ThrowIfNull(content);
        cancellationToken.ThrowIfCancellationRequested();

        var fullTarget = Path.GetFullPath(targetFilePath);
        var directory = Path.GetDirectoryName(fullTarget);
        if (!string.IsNullOrEmpty(directory))
        {
            Directory.CreateDirectory(directory);
        }

        string? backupPath = null;
        if (File.Exists(fullTarget))
        {
            // Only the reads and writes here are asynchronous. The snapshot itself goes through
            // the synchronous CreateBackupFromBytes.
            var previous = await File.ReadAllBytesAsync(fullTarget, cancellationToken).ConfigureAwait(false);
            var snapshot = CreateBackupFromBytes(fullTarget, previous, label);
            backupPath = snapshot?.FilePath;

            // Also keep a sibling .bak copy of the previous content
            await WriteBytesAtomicallyAsync(fullTarget + ".bak", previous, cancellationToken).ConfigureAwait(false);
        }

        await WriteBytesAtomicallyAsync(fullTarget, content, cancellationToken).ConfigureAwait(false);

        var hash = Convert.ToHexString(SHA256.HashData(content)).ToLowerInvariant();
        var retained = ListBackups(fullTarget).Count;
        return new RollingBackupCommitResult(fullTarget, backupPath, hash, content.Length, retained);
    }

    /// <summary>Lists current snapshots newest-first for the logical file name derived from <paramref name="targetFileNameOrPath"/>.</summary>
    public IReadOnlyList<RollingBackupEntry> ListBackups(string targetFileNameOrPath)
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(targetFileNameOrPath);
        if (!Directory.Exists(BackupDirectory))
        {
            return Array.Empty<RollingBackupEntry>();
        }

        // For "C:\data\settings.json" the affixes are "settings." and ".bak.json", giving the glob
        // "settings.*.bak.json".
        var (prefix, suffix) = BuildNameAffixes(targetFileNameOrPath);
        var pattern = prefix + "*" + suffix;
        // Names begin with the fixed-width timestamp yyyyMMdd_HHmmss_fff and then a four-digit
        // sequence, so descending ordinal order is newest first. The write time only orders names
        // that compare equal.
        return Directory.EnumerateFiles(BackupDirectory, pattern, SearchOption.TopDirectoryOnly)
            .Select(path => new FileInfo(path))
            .Where(fi => IsOwnSnapshot(fi.Name, prefix, suffix))
            .OrderByDescending(fi => fi.Name, StringComparer.OrdinalIgnoreCase)
            .ThenByDescending(fi => fi.LastWriteTimeUtc)
            .Select(fi =>
            {
                return new RollingBackupEntry(
                    fi.FullName,
                    fi.Name,
                    fi.Length,
                    new DateTimeOffset(fi.LastWriteTimeUtc, TimeSpan.Zero),
                    ComputeSha256Hex(fi.FullName));
            })
            .ToList();
    }

    /// <summary>Replaces <paramref name="targetFilePath"/> with the bytes of <paramref name="backupFilePath"/>.</summary>
    public RollingBackupEntry RestoreBackup(string backupFilePath, string targetFilePath)
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(backupFilePath);
        ArgumentException.ThrowIfNullOrWhiteSpace(targetFilePath);

        // The path returned by AssertPathContained, checked against BackupDirectory, is the one
        // that gets read.
        var fullBackup = AppEnvironment.AssertPathContained(backupFilePath, BackupDirectory);
        if (!File.Exists(fullBackup))
        {
            throw new FileNotFoundException("Backup snapshot not found: '" + fullBackup + "'.", fullBackup);
        }

        var fullTarget = Path.GetFullPath(targetFilePath);
        var directory = Path.GetDirectoryName(fullTarget);
        if (!string.IsNullOrEmpty(directory))
        {
            Directory.CreateDirectory(directory);
        }

        var bytes = File.ReadAllBytes(fullBackup);
        // The snapshot is copied, not moved, so it stays available for later restores.
        WriteBytesAtomically(fullTarget, bytes);

        var backupInfo = new FileInfo(fullBackup);
        return new RollingBackupEntry(
            fullBackup,
            backupInfo.Name,
            bytes.Length,
            new DateTimeOffset(backupInfo.LastWriteTimeUtc, TimeSpan.Zero),
            Convert.ToHexString(SHA256.HashData(bytes)).ToLowerInvariant());
    }

    /// <summary>Restores the newest backup for the logical target name when at least one snapshot exists.</summary>
    public RollingBackupEntry? RestoreLatestBackup(string targetFilePath)
    {
        var backups = ListBackups(targetFilePath);
        // Index 0 is the newest because ListBackups sorts newest first. With no snapshots, nothing
        // is touched and null is returned.
        return backups.Count == 0 ? null : RestoreBackup(backups[0].FilePath, targetFilePath);
    }

    private RollingBackupEntry CreateBackupFromBytes(string fullSource, byte[] bytes, string? label)
    {
        Directory.CreateDirectory(BackupDirectory);
        var (prefix, suffix) = BuildNameAffixes(fullSource);
        var timestamp = DateTimeOffset.UtcNow;
        // The modulo keeps the value within four digits for the D4 format. After 9999 it wraps to
        // 0, so the tie-break only holds within 10,000 backups in the same millisecond.
        var seq = Interlocked.Increment(ref _sequenceCounter) % 10_000;
        var safeLabel = SanitizeLabel(label);
        // For the label "Pre Save!" the name becomes
        // "settings.<timestamp>_0007_Pre-Save.bak.json". A label that sanitizes to nothing adds no
        // segment.
        var labelSuffix = string.IsNullOrEmpty(safeLabel) ? string.Empty : "_" + safeLabel;

        // Accurate resolution avoids clock collisions; sequence breaks ties if the platform clock stalls.
        var backupFileName = $"{prefix}{timestamp:yyyyMMdd_HHmmss_fff}_{seq:D4}{labelSuffix}{suffix}";
        var backupPath = AppEnvironment.AssertPathContained(Path.Combine(BackupDirectory, backupFileName), BackupDirectory);

        WriteBytesAtomically(backupPath, bytes);
        // Pruning runs right after each new snapshot is written, so the new one is counted among
        // the kept MaxBackups.
        PruneExcessBackups(prefix, suffix);

        var sha256 = Convert.ToHexString(SHA256.HashData(bytes)).ToLowerInvariant();
        return new RollingBackupEntry(backupPath, backupFileName, bytes.Length, timestamp, sha256);
    }

    private void PruneExcessBackups(string prefix, string suffix)
    {
        var listed = Directory.EnumerateFiles(BackupDirectory, prefix + "*" + suffix, SearchOption.TopDirectoryOnly)
            .Select(p => new FileInfo(p))
            .Where(fi => IsOwnSnapshot(fi.Name, prefix, suffix))
            .OrderByDescending(fi => fi.Name, StringComparer.OrdinalIgnoreCase)
            .ThenByDescending(fi => fi.LastWriteTimeUtc)
            .ToList();

        // The first MaxBackups entries are the newest ones and are kept. Every later entry is
        // deleted.
        for (var i = MaxBackups; i < listed.Count; i++)
        {
            try
            {
                listed[i].Delete();
            }
            catch
            {
                // Best-effort cleanup; survival paths should not throw from pruning alone.
            }
        }
    }

    private static bool IsOwnSnapshot(string fileName, string prefix, string suffix)
    {
        // A name no longer than the prefix and suffix together has no middle part. This also keeps
        // the Substring length from going negative.
        if (fileName.Length <= prefix.Length + suffix.Length)
        {
            return false;
        }

        var middle = fileName.Substring(prefix.Length, fileName.Length - prefix.Length - suffix.Length);
        // A dot in the middle means the file belongs to a different stem that the glob also
        // caught. For example, "settings.v2.<ts>.bak.json" (a snapshot of "settings.v2.json") has
        // the middle "v2.<ts>" and is excluded from "settings.json"'s snapshots. Sanitized labels
        // never contain dots, so real snapshots pass.
        return middle.IndexOf('.') < 0;
    }

    private static (string Prefix, string Suffix) BuildNameAffixes(string fileNameOrPath)
    {
        var fileName = Path.GetFileName(fileNameOrPath.Trim());
        var stem = Path.GetFileNameWithoutExtension(fileName);
        if (string.IsNullOrWhiteSpace(stem))
        {
            // A name with no stem, such as ".env", falls back to "backup", giving the prefix
            // "backup." and the suffix ".bak.env".
            stem = "backup";
        }

        var ext = Path.GetExtension(fileName);
        return (stem + ".", ".bak" + ext);
    }

    private static string SanitizeLabel(string? label)
    {
        if (string.IsNullOrWhiteSpace(label))
        {
            return string.Empty;
        }

        var sb = new StringBuilder(label.Length);
        foreach (var c in label.Trim())
        {
            // Only ASCII letters, digits, '-' and '_' survive. Spaces become '-' and everything
            // else is dropped, which keeps dots out of the middle segment that IsOwnSnapshot
            // checks.
            if (char.IsAsciiLetterOrDigit(c) || c is '-' or '_')
            {
                sb.Append(c);
            }
            else if (c == ' ')
            {
                sb.Append('-');
            }
        }

        return sb.ToString();
    }

    private static string ComputeSha256Hex(string filePath)
    {
        using var stream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read, 64 * 1024);
        var hash = SHA256.HashData(stream);
        return Convert.ToHexString(hash).ToLowerInvariant();
    }

    private static void WriteBytesAtomically(string destPath, ReadOnlySpan<byte> bytes)
    {
        // The temp file sits beside the destination, so the final Move is a rename within the same
        // directory. The eight random hex characters let concurrent writers use separate temp
        // files.
        var tmpPath = destPath + ".tmp_" + Guid.NewGuid().ToString("N")[..8];
        try
        {
            using (var fs = new FileStream(tmpPath, FileMode.Create, FileAccess.Write, FileShare.None, 64 * 1024))
            {
                fs.Write(bytes);
                // The data is forced to disk before the rename, so the destination never points at
                // content that is only partly written.
                fs.Flush(flushToDisk: true);
            }

            // The temp file replaces the destination in one move, and any existing file is
            // overwritten.
            File.Move(tmpPath, destPath, overwrite: true);
        }
        finally
        {
            // The temp file exists here only if writing or moving failed. After a successful Move
            // it is gone, so only leftovers are cleaned up.
            if (File.Exists(tmpPath))
            {
                try
                {
                    File.Delete(tmpPath);
                }
                catch { /* Ignore */ }
            }
        }
    }

    private static async Task WriteBytesAtomicallyAsync(string destPath, byte[] bytes, CancellationToken ct)
    {
        var tmpPath = destPath + ".tmp_" + Guid.NewGuid().ToString("N")[..8];
        try
        {
            await using (var fs = new FileStream(tmpPath, FileMode.Create, FileAccess.Write, FileShare.None, 64 * 1024, useAsync: true))
            {
                await fs.WriteAsync(bytes, ct).ConfigureAwait(false);
                await fs.FlushAsync(ct).ConfigureAwait(false);
                // FlushAsync drains the stream's buffer. This synchronous call then asks the
                // operating system to commit the data to disk before the rename.
                fs.Flush(flushToDisk: true);
            }

            File.Move(tmpPath, destPath, overwrite: true);
        }
        finally
        {
            if (File.Exists(tmpPath))
            {
                try
                {
                    File.Delete(tmpPath);
                }
                catch { /* Ignore */ }
            }
        }
    }
}
