/*
 * Runs LogRepository against a temporary SQLite file. Entries are stored and listed.
 * ClearOldEntries removes an entry 8 days old but keeps a new one, and ClearAllEntries removes the
 * rest.
 */
using Foundation.Core.BusinessLayer.Logger;
using Foundation.Core.BusinessLayer.Logger.Repository;
using Xunit;

namespace Foundation.Core.Tests.Persistence
{
    [Collection("Log")]
    public class LogStoreTests
    {
        [Fact]
        public void EntriesAreStoredListedAndClearedWhenOld()
        {
            using var setup = new PersistenceSetup();
            ILogRepository store = new LogRepository(setup.Connection, setup.Execution);
            // This entry leaves Timestamp unset and is still expected to count as recent.
            store.StoreEntry(new LogMessage { Type = LogMessageType.Error, Content = "recent" });
            store.StoreEntry(new LogMessage { Type = LogMessageType.Warning, Content = "week old", Timestamp = DateTime.Now.AddDays(-8) });
            Assert.Equal(2, store.GetAllEntries().Count());
            Assert.Contains(store.GetAllEntries(), m => m.Content == "recent" && m.Type == LogMessageType.Error);

            store.ClearOldEntries();
            Assert.Equal("recent", store.GetAllEntries().Single().Content);

            store.ClearAllEntries();
            Assert.Empty(store.GetAllEntries());
        }
    }
}
