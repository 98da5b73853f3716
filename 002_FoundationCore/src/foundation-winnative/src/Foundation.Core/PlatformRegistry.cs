/*
 * Provides a value record that reads stored registry data as a string, a number, a string list or
 * bytes, whatever CLR type it holds. Naming helpers map hives and value kinds to their short
 * codes, and strip hive prefixes from key paths. A null-object registry reports absent keys and
 * ignores writes. The factory picks an implementation in a fixed order: suppressed mutations give
 * the no-op registry; an active sandbox gives the JSON-backed hive; a non-Windows system gives the
 * no-op registry; anything else gives the native Windows registry.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Microsoft.Win32;

namespace Foundation.Core;

/// <summary>
/// Represents a registry value with its Foundation-visible kind and normalized data.
/// </summary>
public sealed record PlatformRegistryValue(
    PlatformRegistryValueKind Kind,
    object? Data)
{
    /// <summary>
    /// Bytes become lowercase hex, so {0x0A, 0xFF} gives "0aff"; a string array is joined with the
    /// platform newline; formattable values such as numbers use the invariant culture; null Data
    /// gives null.
    /// </summary>
    public string? AsString() => Data switch
    {
        string value => value,
        string[] values => string.Join(Environment.NewLine, values),
        byte[] values => Convert.ToHexString(values).ToLowerInvariant(),
        IFormattable formattable => formattable.ToString(null, CultureInfo.InvariantCulture),
        _ => Data?.ToString()
    };

    /// <summary>
    /// uint and long are truncated without an overflow check, so uint 4294967295 gives -1; strings
    /// are parsed with the invariant culture; null Data gives null.
    /// </summary>
    public int? AsInt32() => Data switch
    {
        int value => value,
        uint value => unchecked((int)value),
        long value => unchecked((int)value),
        string value when int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out var parsed) => parsed,
        IConvertible convertible => Convert.ToInt32(convertible, CultureInfo.InvariantCulture),
        _ => null
    };

    /// <summary>
    /// uint widens with no loss, while ulong wraps, so ulong.MaxValue gives -1.
    /// </summary>
    public long? AsInt64() => Data switch
    {
        long value => value,
        int value => value,
        ulong value => unchecked((long)value),
        uint value => value,
        string value when long.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out var parsed) => parsed,
        IConvertible convertible => Convert.ToInt64(convertible, CultureInfo.InvariantCulture),
        _ => null
    };

    /// <summary>
    /// A single string becomes a one-element array; any other type, or null, gives null.
    /// </summary>
    public string[]? AsMultiString() => Data switch
    {
        string[] values => values,
        IEnumerable<string> values => values.ToArray(),
        string value => [value],
        _ => null
    };

    /// <summary>
    /// A string is read as hex after trimming, so "0aff" gives {0x0A, 0xFF}; Convert.FromHexString
    /// throws FormatException for odd length or non-hex characters.
    /// </summary>
    public byte[]? AsBinary() => Data switch
    {
        byte[] values => values,
        string value => Convert.FromHexString(value.Trim()),
        _ => null
    };
};

/// <summary>
/// Maps <see cref="PlatformRegistryHive"/> values to short and win32 names.
/// </summary>
internal static class PlatformRegistryNaming
{
    /// <summary>
    /// Only these three hives have codes; any other value throws.
    /// </summary>
    public static string ToHiveCode(PlatformRegistryHive hive) => hive switch
    {
        PlatformRegistryHive.CurrentUser => "HKCU",
        PlatformRegistryHive.LocalMachine => "HKLM",
        PlatformRegistryHive.ClassesRoot => "HKCR",
        _ => throw new ArgumentOutOfRangeException(nameof(hive), hive, "Unsupported registry hive.")
    };

    public static string ToKindCode(PlatformRegistryValueKind kind) => kind switch
    {
        PlatformRegistryValueKind.String => "REG_SZ",
        PlatformRegistryValueKind.ExpandString => "REG_EXPAND_SZ",
        PlatformRegistryValueKind.MultiString => "REG_MULTI_SZ",
        PlatformRegistryValueKind.DWord => "REG_DWORD",
        PlatformRegistryValueKind.QWord => "REG_QWORD",
        PlatformRegistryValueKind.Binary => "REG_BINARY",
        _ => throw new ArgumentOutOfRangeException(nameof(kind), kind, "Unsupported registry value kind.")
    };

    /// <summary>
    /// Case and surrounding whitespace are ignored, and null, empty or unknown codes fall back to
    /// String instead of failing.
    /// </summary>
    public static PlatformRegistryValueKind ParseKindCode(string? raw)
    {
        return (raw ?? string.Empty).Trim().ToUpperInvariant() switch
        {
            "REG_SZ" => PlatformRegistryValueKind.String,
            "REG_EXPAND_SZ" => PlatformRegistryValueKind.ExpandString,
            "REG_MULTI_SZ" => PlatformRegistryValueKind.MultiString,
            "REG_DWORD" => PlatformRegistryValueKind.DWord,
            "REG_QWORD" => PlatformRegistryValueKind.QWord,
            "REG_BINARY" => PlatformRegistryValueKind.Binary,
            _ => PlatformRegistryValueKind.String
        };
    }

    public static string NormalizeSubKeyPath(string subKeyPath)
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(subKeyPath);

        // Forward slashes become backslashes and outer backslashes are removed, so
        // "/HKLM/Software/App/" becomes "HKLM\Software\App" before the prefix step.
        var normalized = subKeyPath.Replace('/', '\\').Trim().Trim('\\');

        // Only the first matching prefix is removed, so "HKLM\Software\App" gives "Software\App";
        // the root is dropped, and the hive argument passed by the caller decides it. A bare
        // "HKCU" has no trailing backslash and is left as is.
        foreach (var prefix in new[]
                 {
                     "HKCU\\",
                     "HKEY_CURRENT_USER\\",
                     "HKLM\\",
                     "HKEY_LOCAL_MACHINE\\",
                     "HKCR\\",
                     "HKEY_CLASSES_ROOT\\"
                 })
        {
            if (normalized.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
            {
                normalized = normalized[prefix.Length..];
                break;
            }
        }

        return normalized;
    }
}

/// <summary>
/// Null-object registry seam that returns empty results for operations on systems
/// without native registry support or when mutations are suppressed.
/// </summary>
public sealed class NoOpPlatformRegistry : IPlatformRegistry
{
    /// <summary>
    /// One shared instance is enough, since the class holds no state.
    /// </summary>
    public static NoOpPlatformRegistry Instance { get; } = new();

    /// <summary>
    /// Every read reports the key or value as absent or empty, and every write returns without
    /// doing anything.
    /// </summary>
    public bool SubKeyExists(PlatformRegistryHive hive, string subKeyPath) => false;

    public void CreateSubKey(PlatformRegistryHive hive, string subKeyPath) { }

    public bool DeleteSubKeyTree(PlatformRegistryHive hive, string subKeyPath, bool throwOnMissingSubKey = false) => false;

    public PlatformRegistryValue? GetValue(PlatformRegistryHive hive, string subKeyPath, string valueName) => null;

    public void SetValue(PlatformRegistryHive hive, string subKeyPath, string valueName, object value, PlatformRegistryValueKind valueKind = PlatformRegistryValueKind.String) { }

    public void SetValues(PlatformRegistryHive hive, string subKeyPath, IReadOnlyDictionary<string, PlatformRegistryValue> values) { }

    public bool DeleteValue(PlatformRegistryHive hive, string subKeyPath, string valueName, bool throwOnMissingValue = false) => false;

    public IReadOnlyList<string> GetSubKeyNames(PlatformRegistryHive hive, string subKeyPath) => Array.Empty<string>();

    public IReadOnlyList<string> GetValueNames(PlatformRegistryHive hive, string subKeyPath) => Array.Empty<string>();

    /// <summary>
    /// Each call returns a new empty dictionary, so callers may add to it without affecting later
    /// calls.
    /// </summary>
    public IReadOnlyDictionary<string, PlatformRegistryValue> GetValues(PlatformRegistryHive hive, string subKeyPath) =>
        new Dictionary<string, PlatformRegistryValue>(StringComparer.OrdinalIgnoreCase);
}

/// <summary>
/// Creates the appropriate <see cref="IPlatformRegistry"/> for the current environment:
/// native Windows registry when available, sandboxed JSON hive in sandbox mode,
/// or a no-op instance for non-Windows / suppressed-mutation scenarios.
/// </summary>
public static class PlatformRegistryFactory
{
    public static IPlatformRegistry CreateDefault(SandboxResolution? sandbox = null, bool suppressMutations = false)
    {
        // This check comes first, so suppressing mutations gives the no-op registry even when a
        // sandbox is active.
        if (suppressMutations)
        {
            return NoOpPlatformRegistry.Instance;
        }

        // An explicit resolution is used as given; only when none is passed is the current
        // environment resolved.
        var resolution = sandbox ?? SandboxEnvironmentSeam.ResolveCurrent();
        if (resolution.IsSandboxActive)
        {
            if (string.IsNullOrWhiteSpace(resolution.RegistryHivePath))
            {
                // A sandbox with no hive path is sent to the seam's containment-violation call
                // instead of falling back to the real registry.
                SandboxEnvironmentSeam.ThrowContainmentViolation(
                    "Active sandbox configuration is missing RegistryHivePath.");
            }

            // The sandbox root and lock path go to the JSON hive along with the hive file path.
            return new JsonHivePlatformRegistry(
                resolution.RegistryHivePath!,
                resolution.SandboxRoot,
                resolution.RegistryLockPath);
        }

        // Outside Windows, with no sandbox active, there is no native registry, so reads come back
        // empty.
        if (!OperatingSystem.IsWindows())
        {
            return NoOpPlatformRegistry.Instance;
        }

        return new WindowsPlatformRegistry();
    }
}
