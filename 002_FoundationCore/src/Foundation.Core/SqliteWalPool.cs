using Microsoft.Data.Sqlite;

namespace Foundation.Core;

/// <summary>
/// WP-28: Authoritative helper class for standardizing SQLite WAL connections.
/// Supports concurrent reads/writes and consistent hot backups.
/// </summary>
public sealed class SqliteWalPool
{
    public string DatabasePath { get; }
    public string ConnectionString { get; }
    public int BusyTimeoutMs { get; }

    public SqliteWalPool(string databasePath, int busyTimeoutMs = 15000, bool pooling = true)
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(databasePath);
        DatabasePath = Path.GetFullPath(databasePath);
        // The busy timeout is clamped to at least 1000 ms; for example, 500 becomes 1000.
        BusyTimeoutMs = Math.Max(1000, busyTimeoutMs);

        var dir = Path.GetDirectoryName(DatabasePath);
        if (!string.IsNullOrEmpty(dir))
        {
            Directory.CreateDirectory(dir);
        }

        var builder = new SqliteConnectionStringBuilder
        {
            DataSource = DatabasePath,
            Mode = SqliteOpenMode.ReadWriteCreate,
            Cache = SqliteCacheMode.Default,
            Pooling = pooling,
            DefaultTimeout = Math.Max(5, BusyTimeoutMs / 1000)
        };

        ConnectionString = builder.ToString();
    }

    /// <summary>
    /// Opens a synchronous SQLite connection with WAL pragmas applied.
    /// </summary>
    public SqliteConnection OpenConnection()
    {
        var conn = new SqliteConnection(ConnectionString);
        conn.Open();
        ApplyStandardPragmas(conn, BusyTimeoutMs);
        return conn;
    }

    /// <summary>
    /// Opens an asynchronous SQLite connection with WAL pragmas applied.
    /// </summary>
    public async Task<SqliteConnection> OpenConnectionAsync(CancellationToken cancellationToken = default)
    {
        var conn = new SqliteConnection(ConnectionString);
        await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
        ApplyStandardPragmas(conn, BusyTimeoutMs);
        return conn;
    }

    /// <summary>
    /// Applies standard WAL pragmas to an open SQLite connection.
    /// </summary>
    public static void ApplyStandardPragmas(SqliteConnection connection, int busyTimeoutMs = 15000)
    {
        ArgumentNullException.ThrowIfNull(connection);
        using var cmd = connection.CreateCommand();
        // A negative cache_size is in KiB, so -65536 means 64 MiB. The busy timeout is clamped
        // again for callers that use this static method directly.
        cmd.CommandText =
@"PRAGMA journal_mode = WAL;
PRAGMA busy_timeout = " + Math.Max(1000, busyTimeoutMs) + @";
PRAGMA synchronous = NORMAL;
PRAGMA foreign_keys = ON;
PRAGMA temp_store = MEMORY;
PRAGMA cache_size = -65536;";

        cmd.ExecuteNonQuery();
    }

    /// <summary>
    /// Copies a live SQLite database safely to a destination path using VACUUM INTO.
    /// </summary>
    public async Task<string> VacuumIntoAsync(string destinationDbPath, CancellationToken cancellationToken = default)
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(destinationDbPath);
        var fullDest = Path.GetFullPath(destinationDbPath);
        var dir = Path.GetDirectoryName(fullDest);
        if (!string.IsNullOrEmpty(dir))
        {
            Directory.CreateDirectory(dir);
        }

        // A random suffix keeps concurrent backups to the same destination from sharing a
        // temporary file.
        var tempPath = fullDest + "." + Guid.NewGuid().ToString("N") + ".tmp";
        if (File.Exists(tempPath))
        {
            File.Delete(tempPath);
        }

        try
        {
            await using var conn = await OpenConnectionAsync(cancellationToken).ConfigureAwait(false);
            await using var cmd = conn.CreateCommand();
            // Single quotes are doubled because the path is embedded in an SQL string literal.
            var safePath = tempPath.Replace("'", "''", StringComparison.Ordinal);
            cmd.CommandText = "VACUUM INTO '" + safePath + "';";
            await cmd.ExecuteNonQueryAsync(cancellationToken).ConfigureAwait(false);

            // The destination is replaced only after VACUUM INTO completes, so a failed run leaves
            // any earlier copy in place.
            File.Move(tempPath, fullDest, overwrite: true);
            return fullDest;
        }
        finally
        {
            // The connection was already disposed when the try block ended. This removes a
            // leftover temporary file after a failed vacuum or move, and delete errors are ignored
            // so the original exception propagates.
            if (File.Exists(tempPath))
            {
                try { File.Delete(tempPath); } catch { }
            }
        }
    }
}
