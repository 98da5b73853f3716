namespace Foundation.Core;

/// <summary>Hardened outbound HTTP options; defaults bias toward production-safe limits.</summary>
public sealed record SafeTransferOptions
{
    /// <summary>Correlation id for the transfer job.</summary>
    public string JobId { get; init; } = "default";

    public TimeSpan ConnectTimeout { get; init; } = TimeSpan.FromSeconds(10);

    public TimeSpan ReadStallTimeout { get; init; } = TimeSpan.FromSeconds(30);

    public TimeSpan? ResponseHeadersTimeout { get; init; }

    public int MaxRetries { get; init; } = 3;

    public int MaxRedirects { get; init; } = 5;

    /// <summary>
    /// Defaults to true, and only AllowLoopbackHttpForTesting is documented as relaxing it for
    /// loopback.
    /// </summary>
    public bool RequireHttps { get; init; } = true;

    /// <summary>Test-only escape hatch for loopback listeners; off by default.</summary>
    public bool AllowLoopbackHttpForTesting { get; init; }

    public long? ExpectedSizeBytes { get; init; }

    public string? ExpectedSha256Hex { get; init; }

    public string? ExpectedSha1Hex { get; init; }

    public long MaxBytesPerSecond { get; init; }

    /// <summary>
    /// The default is 512 MiB (536,870,912 bytes). The 512L literal makes the multiplication long,
    /// so it cannot overflow int.
    /// </summary>
    public long MinFreeSpaceReserveBytes { get; init; } = 512L * 1024 * 1024;

    public Action<long, long?>? OnBytesProgress { get; init; }
}
