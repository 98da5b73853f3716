/*
 * Keeps log entry configurations in a dictionary keyed by Type and exposes it read-only.
 */
namespace Foundation.Core.BusinessLayer.Logger.Configuration
{
    using System.Collections.Generic;

    public class LogEntryConfigurator : ILogEntryConfigurator
    {
        private readonly Dictionary<string, LogEntryConfiguration> _entries = new Dictionary<string, LogEntryConfiguration>();

        public IReadOnlyDictionary<string, LogEntryConfiguration> Entries => _entries;

        public void CreateEntry(LogEntryConfiguration entry)
        {
            // Indexer assignment replaces an entry with the same Type instead of throwing, so the
            // last one wins. A null Type throws ArgumentNullException.
            _entries[entry.Type] = entry;
        }
    }
}
