/*
 * Declares what a module exposes: its identity and display metadata, a settings schema, an
 * asynchronous command-line entry point, and an enum naming two module kinds.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Foundation.Core.Contracts;

public interface IFoundationModule
{
    string ModuleId { get; }
    string DisplayName { get; }
    ModuleType ModuleType { get; }
    string Category { get; }
    string? IconName { get; }
    IReadOnlyList<SchemaSettingDescriptor> SettingsSchema { get; }
    /// <summary>
    /// Callers may omit the token; it then defaults to CancellationToken.None, which never signals
    /// cancellation.
    /// </summary>
    Task<int> ExecuteCliAsync(IReadOnlyList<string> args, CancellationToken cancellationToken = default);
}

public enum ModuleType
{
    FolderSlice,
    DllModule
}
