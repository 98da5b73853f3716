/*
 * Checks that SqliteWalPool connections use WAL journaling with foreign keys on, and that a second
 * connection reads rows while the first is still open. It also checks that VacuumIntoAsync writes
 * a self-contained copy that a separate connection can open. Pooling is turned off so closing a
 * connection really closes the database file.
 */
using Foundation.Core;
using Microsoft.Data.Sqlite;
using Xunit;

namespace Foundation.Core.Tests.Utilities
{
    public class SqliteWalPoolTests
    {
        [Fact]
        public async Task ConnectionsRunInWalModeAndVacuumIntoMakesAHotCopy()
        {
            using var dir = new TempDir();
            // The "db" folder does not exist yet when the pool is created for it.
            var pool = new SqliteWalPool(dir.Combine("db", "app.db"), pooling: false);

            using (var writer = pool.OpenConnection())
            {
                Assert.Equal("wal", Scalar(writer, "PRAGMA journal_mode;"));
                Scalar(writer, "CREATE TABLE items(name TEXT); INSERT INTO items VALUES ('a'), ('b'), ('c');");

                // A second connection reads while the first one is still open.
                await using var reader = await pool.OpenConnectionAsync();
                Assert.Equal(3L, Scalar(reader, "SELECT COUNT(*) FROM items;"));
                Assert.Equal(1L, Scalar(reader, "PRAGMA foreign_keys;"));
            }

            var copy = await pool.VacuumIntoAsync(dir.Combine("backup", "copy.db"));

            Assert.Equal(dir.Combine("backup", "copy.db"), copy);
            // The backup folder holds only copy.db, with no -wal or -shm side files beside it.
            Assert.Equal(new[] { "copy.db" }, Directory.GetFiles(dir.Combine("backup")).Select(Path.GetFileName));
            using var check = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = copy, Pooling = false }.ToString());
            check.Open();
            // The copy holds all three rows written through the pool.
            Assert.Equal(3L, Scalar(check, "SELECT COUNT(*) FROM items;"));
        }

        private static object Scalar(SqliteConnection connection, string sql)
        {
            using var cmd = connection.CreateCommand();
            cmd.CommandText = sql;
            return cmd.ExecuteScalar();
        }
    }
}
