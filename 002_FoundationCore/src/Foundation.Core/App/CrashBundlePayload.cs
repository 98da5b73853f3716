/*
 * Defines the JSON body of a crash bundle, with fixed camelCase property names; WriteCrashBundle
 * fills one and serializes it, skipping null properties.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text.Json.Serialization;

namespace Foundation.Core;

/// <summary>
/// Crash bundle JSON body: <c>schemaVersion: 1</c>; <c>activeJobs</c> is optional and omitted when <c>null</c>.
/// <c>crashedAtUtc</c> is an ISO 8601 UTC timestamp string.
/// </summary>
public sealed record CrashBundlePayload
{
    [JsonPropertyName("schemaVersion")]
    public int SchemaVersion { get; init; } = 1;

    [JsonPropertyName("appId")]
    public required string AppId { get; init; }

    [JsonPropertyName("version")]
    public required string Version { get; init; }

    /// <summary>
    /// Kept as a string so the caller fixes the format; WriteCrashBundle writes UTC with
    /// milliseconds and a Z suffix.
    /// </summary>
    [JsonPropertyName("crashedAtUtc")]
    public required string CrashedAtUtc { get; init; }

    [JsonPropertyName("pid")]
    public int Pid { get; init; }

    /// <summary>
    /// Read from RuntimeInformation when each instance is built unless an initializer sets it.
    /// </summary>
    [JsonPropertyName("osDescription")]
    public string? OsDescription { get; init; } =
        RuntimeInformation.OSDescription;

    [JsonPropertyName("frameworkDescription")]
    public string? FrameworkDescription { get; init; } =
        RuntimeInformation.FrameworkDescription;

    /// <summary>
    /// Left at 0 when WriteCrashBundle cannot read the current process.
    /// </summary>
    [JsonPropertyName("workingSetBytes")]
    public long WorkingSetBytes { get; init; }

    [JsonPropertyName("exceptionType")]
    public required string ExceptionType { get; init; }

    [JsonPropertyName("exceptionMessage")]
    public required string ExceptionMessage { get; init; }

    [JsonPropertyName("stackTrace")]
    public string? StackTrace { get; init; }

    /// <summary>
    /// String representation of <c>Exception.InnerException</c>, if any.
    /// </summary>
    [JsonPropertyName("innerException")]
    public string? InnerException { get; init; }

    /// <summary>
    /// Defaults to an empty array so the JSON shows [] rather than dropping the key;
    /// WriteCrashBundle keeps at most the last 100 lines.
    /// </summary>
    [JsonPropertyName("recentLogs")]
    public IReadOnlyList<string> RecentLogs { get; init; } = Array.Empty<string>();

    /// <summary>
    /// Typed as object, so System.Text.Json writes the runtime type's members.
    /// </summary>
    [JsonPropertyName("activeJobs")]
    public object? ActiveJobs { get; init; }
}
