/*
 * Immutable records hold one resolved drive mount and the full sandbox layout, which
 * SandboxEnvironmentSeam produces and validates.
 */
namespace Foundation.Core;

public sealed record SandboxMountSpec(
    string DriveRole,
    string DriveMount,
    string? DirectoryPath,
    bool IsEnabled);

public sealed record SandboxResolution(
    bool IsSandboxActive,
    string? SandboxRoot,
    string? SystemDriveRoot,
    string? StorageDriveRoot,
    string? RemovableDriveRoot,
    string? DiscDriveRoot,
    string? SandboxProfileDir,
    string? RegistryHivePath,
    string? RegistryBaselinePath,
    string? RegistryLockPath)
{
    /// <summary>
    /// A single shared instance with the active flag false and all nine paths null. Because records
    /// compare by value, it equals any record built the same way.
    /// </summary>
    public static SandboxResolution Inactive { get; } = new(
        IsSandboxActive: false,
        SandboxRoot: null,
        SystemDriveRoot: null,
        StorageDriveRoot: null,
        RemovableDriveRoot: null,
        DiscDriveRoot: null,
        SandboxProfileDir: null,
        RegistryHivePath: null,
        RegistryBaselinePath: null,
        RegistryLockPath: null);
}
