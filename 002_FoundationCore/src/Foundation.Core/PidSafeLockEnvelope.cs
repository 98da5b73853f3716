using System.Text.Json;
using System.Text.Json.Serialization;

namespace Foundation.Core;

/// <summary>Represents a strictly typed, PID and process start-time bound lock envelope for atomic mutex acquisition.</summary>
public sealed record PidSafeLockEnvelope
{
    /// <summary>Gets the schema version of the envelope format.</summary>
    [JsonPropertyName("schemaVersion")]
    public int SchemaVersion { get; init; } = ResolutionMutex.CurrentSchemaVersion;

    /// <summary>Gets the unique application (Gate 2) identifier owning the lock.</summary>
    [JsonPropertyName("appId")]
    public required string AppId { get; init; }

    /// <summary>Gets the Windows process ID (PID) of the acquiring client.</summary>
    [JsonPropertyName("pid")]
    public required int Pid { get; init; }

    /// <summary>Gets the depth-inclusive UTC ISO 8601 process start timestamp to prevent PID reuse collisions.</summary>
    [JsonPropertyName("processStartTimeUtc")]
    public required string ProcessStartTimeUtc { get; init; }

    /// <summary>Gets the machine host name where the process is executing.</summary>
    [JsonPropertyName("hostName")]
    public required string HostName { get; init; }

    /// <summary>Gets the specific atomic operation category holding the mutex.</summary>
    [JsonPropertyName("operation")]
    public required string Operation { get; init; }

    /// <summary>Gets the UTC ISO 8601 timestamp of initial acquisition.</summary>
    [JsonPropertyName("acquiredAtUtc")]
    public required string AcquiredAtUtc { get; init; }

    /// <summary>Gets the UTC ISO 8601 timestamp of the most recent continuous heartbeat flush.</summary>
    [JsonPropertyName("heartbeatAtUtc")]
    public required string HeartbeatAtUtc { get; init; }

    /// <summary>Gets the sliding-window UTC ISO 8601 TTL deadline after which the lock is eligible for deadlock recovery.</summary>
    [JsonPropertyName("expiresAtUtc")]
    public required string ExpiresAtUtc { get; init; }
}
