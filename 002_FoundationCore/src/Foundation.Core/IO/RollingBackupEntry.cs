namespace Foundation.Core;

/// <summary>
/// One discovered rolling-backup archive entry returned by
/// <see cref="RollingFileBackupStore.ListBackups"/>.
/// </summary>
public sealed record RollingBackupEntry(
    string FilePath,
    string FileName,
    long SizeBytes,
    DateTimeOffset CreatedAtUtc,
    string Sha256Hex);
