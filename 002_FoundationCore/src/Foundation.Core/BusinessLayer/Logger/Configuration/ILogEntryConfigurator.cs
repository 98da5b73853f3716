/*
 * Holds log entry configurations keyed by type, read-only outside, and adds them through
 * CreateEntry.
 */
namespace Foundation.Core.BusinessLayer.Logger.Configuration
{
    using System.Collections.Generic;

    public interface ILogEntryConfigurator
    {
        IReadOnlyDictionary<string, LogEntryConfiguration> Entries { get; }

        void CreateEntry(LogEntryConfiguration entry);
    }
}
