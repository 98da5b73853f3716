namespace Foundation.Core;

/// <summary>Shared version of the on-disk lock and hive envelope formats (see <see cref="PidSafeLockEnvelope"/>).</summary>
public static class ResolutionMutex
{
    public const int CurrentSchemaVersion = 1;
}
