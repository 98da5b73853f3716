using System.Collections.Generic;

namespace Foundation.Core;

/// <summary>Logical hives exposed to Windows-only platform implementations.</summary>
public enum PlatformRegistryHive
{
    CurrentUser,
    LocalMachine,
    ClassesRoot
}

/// <summary>Registry value kinds used by the shared platform abstraction.</summary>
public enum PlatformRegistryValueKind
{
    String,
    ExpandString,
    MultiString,
    DWord,
    QWord,
    Binary
}

/// <summary>
/// Abstraction over Windows registry access. See <see cref="WindowsPlatformRegistry"/> for the Windows implementation.
/// </summary>
public interface IPlatformRegistry
{
    /// <summary>
    /// The Windows implementation opens the subkey read-only, so an existence check needs no write
    /// access.
    /// </summary>
    bool SubKeyExists(PlatformRegistryHive hive, string subKeyPath);

    void CreateSubKey(PlatformRegistryHive hive, string subKeyPath);

    /// <summary>Recursively deletes a subtree; <paramref name="throwOnMissingSubKey"/> controls whether a missing subkey throws.</summary>
    bool DeleteSubKeyTree(PlatformRegistryHive hive, string subKeyPath, bool throwOnMissingSubKey = false);

    /// <summary>
    /// The Windows implementation returns null when either the subkey or the value is absent,
    /// rather than throwing.
    /// </summary>
    PlatformRegistryValue? GetValue(PlatformRegistryHive hive, string subKeyPath, string valueName);

    void SetValue(PlatformRegistryHive hive, string subKeyPath, string valueName, object value, PlatformRegistryValueKind valueKind = PlatformRegistryValueKind.String);

    void SetValues(PlatformRegistryHive hive, string subKeyPath, IReadOnlyDictionary<string, PlatformRegistryValue> values);

    /// <summary>
    /// Returns false when nothing was deleted and throwOnMissingValue is false.
    /// </summary>
    bool DeleteValue(PlatformRegistryHive hive, string subKeyPath, string valueName, bool throwOnMissingValue = false);

    /// <summary>
    /// A missing subkey yields an empty list in the Windows implementation.
    /// </summary>
    IReadOnlyList<string> GetSubKeyNames(PlatformRegistryHive hive, string subKeyPath);

    IReadOnlyList<string> GetValueNames(PlatformRegistryHive hive, string subKeyPath);

    IReadOnlyDictionary<string, PlatformRegistryValue> GetValues(PlatformRegistryHive hive, string subKeyPath);
}
